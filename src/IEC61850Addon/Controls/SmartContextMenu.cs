using System.Linq;
using System.Windows.Forms;
using WorkspaceAddin._850_SSD_Addon;
using WorkspaceAddin.IEC61850Addon.ViewControl;
using WorkspaceAddin.IEC61850Addon.Model;

namespace WorkspaceAddin.IEC61850Addon.Controls
{
    /// <summary>
    /// context menu that gets the items of the <see cref="ModelBase"/> <see cref="item"/>
    /// it adds the treeview only with that item
    /// </summary>
    public class SmartContextMenu : ContextMenuStrip
    {
        /// <summary>
        /// Stays null for the background menu, which is how OnItemClicked tells the two
        /// constructors apart.
        /// </summary>
        ModelBase item = null;
        TreeViewDrag TreeView;
        
        /// <summary>
        /// creates a contextMenu that has options that a treeview can have
        /// used when right clicked on the background
        /// </summary>
        /// <param name="treeView">the parent the context belongs to</param>
        public SmartContextMenu(TreeViewDrag treeView)
        {
            TreeView = treeView;
            // Background menu offers only tree-wide actions; item-specific entries come from
            // ModelBase.GetContextItems.
            ContextItems[] array = { ContextItems.New_Driver, ContextItems.Expand_All, ContextItems.Collapse_All };
            foreach (ContextItems item in array)
            {
                // converts contextItems.item to it's description and adds them to the menu. 
                this.Items.Add(item.ToDescription()).Tag = item.ToString();
            }
        }

        /// <summary>
        /// creates a contextmenu from a specific item
        /// uses its context items
        /// </summary>
        /// <param name="pitem">the item the rightclick was invoked on</param>
        /// <param name="treeView">the parent the context belongs to</param>
        public SmartContextMenu(ModelBase pitem, TreeViewDrag treeView)
        {
            item = pitem;
            TreeView = treeView;
            // Item is dereferenced here, so pitem must not be null.
            foreach (ContextItems context in item.GetContextItems())
            {
                // add all items to the context menu and save the original enum to the tag.
                this.Items.Add(context.ToDescription()).Tag = context.ToString();
            }
        }

        /// <summary>
        /// when a context menu item is clicked, it calls the context handler with the orignal context item's name. 
        /// it passes the caller (treeview or item)    
        /// </summary>
        /// <param name="e"></param>
        protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
        {
            // Base handler runs first so subscribers to ItemClicked see the click before the
            // action executes.
            base.OnItemClicked(e);
            // Closed before the action: Mono would leave it open over a dialog the action shows.
            Close();
            // gets the tag out of the clicked item
            ContextHandler handler = new ContextHandler(TreeView);
            // A background click has no model item, so an empty ModelBase is passed in its place.
            if (item == null)
            {
                // Tag is always set by both constructors, so ToString never sees a null tag for
                // these items.
                handler.InvokeMethod(e.ClickedItem.Tag.ToString(), new ModelBase() );
            }
            else
            {
                handler.InvokeMethod(e.ClickedItem.Tag.ToString(), item);
            }
        }
    }
}
