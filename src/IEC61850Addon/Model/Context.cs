using System.Collections.Generic;
using WorkspaceAddin.IEC61850Addon.ViewControl;

namespace WorkspaceAddin.IEC61850Addon.Model
{
    /// <summary>
    /// Implemented by tree items to supply their right-click entries.
    /// </summary>
    public interface Context
    {
        /// <summary>
        /// gets the available context items for the object calling the function.
        /// </summary>
        /// <returns>context items</returns>
        List<ContextItems> GetContextItems();
    }
}
