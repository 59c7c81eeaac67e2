using System.ComponentModel;

namespace WorkspaceAddin.IEC61850Addon.ViewControl
{
    /// <summary>
    /// all possible context methods. 
    /// </summary>
    public enum ContextItems{
        /// <summary>
        /// creates a variable. 
        /// </summary>
        [Description("Create Variables...")]
        Create_Variables = 1,
        /// <summary>
        /// creates all variable groups that can be created. 
        /// </summary>
        [Description("Create All Variables")]
        Create_All_Variables = 2,
        /// <summary>
        /// edits the item
        /// </summary>
        [Description("Edit...")]
        Edit = 7,
        /// <summary>
        /// creates a new driver. 
        /// </summary>
        [Description("New Driver")]
        New_Driver = 8,
        /// <summary>
        /// deletes the item
        /// </summary>
        [Description("Delete")]
        Delete = 9,
        /// <summary>
        /// creates a new connection (ied/connection)
        /// </summary>
        [Description("New Connection...")]
        New = 10,
        /// <summary>
        /// creates all connections possible for the IED/connection set
        /// </summary>
        [Description("Create all connections")]
        Create_all_Connections = 13,
        /// <summary>
        /// expands the item/children of the item
        /// </summary>
        [Description("Expand all")]
        Expand_All = 14,
        /// <summary>
        /// collapses the item/children of the item
        /// </summary>
        [Description("Collapse all")]
        Collapse_All = 15,
        /// <summary>
        /// serves as an spacer in the context menu
        /// </summary>
        [Description("-")]
        Seperator = 16,

        /// <summary>
        /// Numbers are explicit and not contiguous; values 3 to 6, 11 and 12 are unused. The enum
        /// name is stored in menu tags, so renaming a member changes what gets dispatched.
        /// </summary>
        [Description("Rema Supervision")]
        Create_RemaSupervision = 17
    }
}
