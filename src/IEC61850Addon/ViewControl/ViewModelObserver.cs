/*
 * Static helpers for tree drag-and-drop over the shared Data.Data.Instance store: tree nodes are
 * resolved to model items by GUID, a drop is checked for allowed item and target types, and
 * dropped items are inserted under the target item.
 */
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using WorkspaceAddin.IEC61850Addon.Model;
using WorkspaceAddin.IEC61850Addon.Data;
using WorkspaceAddin.IEC61850Addon.ViewControl;
using System.Windows.Forms;
using WorkspaceAddin;


namespace WorkspaceAddin.IEC61850Addon.ViewControl
{
    public class ViewModelObserver
    {
        MainDialog mDialog;
        public ViewModelObserver(MainDialog dialog)
        {
            this.mDialog = dialog;
            
        }
        /// <summary>
        /// Gathers every Connection among the flattened SCD data values and inserts them all under
        /// target.
        /// </summary>
        public static void InsertAllConnections(ModelBase target)
        {
            var connections = (from item in Data.Data.Instance.FlatscdData where item.Value is Connection select item.Value).ToList();            
            Data.Data.Instance.InsertItems(connections, target);
        }
        public static void InsertData(ArrayList selectedNodes, TreeNode targetNode)
        {
            var targetItem = Data.Data.Instance.GetItemByGuid(targetNode);
            var selectedItems = Data.Data.Instance.GetListByGuid(selectedNodes.ToArray());
            Data.Data.Instance.InsertItems(selectedItems, targetItem);

        }

        /// <summary>
        /// If every dragged item is a NewReport (an empty selection counts as such), the target
        /// must be a NewReport or Host; any other mix needs a Driver target. Types are compared
        /// exactly, so subclasses do not match, and any exception, such as one from a null target
        /// item, yields false.
        /// </summary>
        public static bool ValidateDrop(ArrayList selectedNodes, TreeNode targetNode)
        {
            try
            {
                
                var targetItem = Data.Data.Instance.GetItemByGuid(targetNode);
                var selectedItems = Data.Data.Instance.GetListByGuid((selectedNodes.ToArray()));
                bool checkForNewReport = selectedItems.All(item => item.GetType() == typeof(NewReport));
                if (checkForNewReport)
                {
                    return targetItem.GetType() == typeof(NewReport) || targetItem.GetType() == typeof(Host);
                }
                else
                {
                    return targetItem.GetType() == typeof(Driver);
                }
               
            }
            catch
            {
                return false;
            }
        }
        private void Instance_ConfigLoaded(List<Driver> config)
        {
            
        }
    }
}
