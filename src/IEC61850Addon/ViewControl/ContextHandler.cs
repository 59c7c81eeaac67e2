/*
 * Runs context-menu commands on model items by name: InvokeMethod looks up a public method of this
 * class with the given name and calls it with the one item, so every command here takes a single
 * ModelBase. Commands either act on the TreeViewDrag passed in at construction, create or edit
 * items through the NodeSettings dialog, or generate variables, connections and drivers in the
 * shared Data.Instance store. Changes to model data are announced through
 * Data.Instance.RaiseDataChangedEvent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WorkspaceAddin.IEC61850Addon.Model;

namespace WorkspaceAddin.IEC61850Addon.ViewControl
{
    using WorkspaceAddin.IEC61850Addon.Data;

    public class ContextHandler
    {
        WorkspaceAddin.IEC61850Addon.Controls.TreeViewDrag TreeView;

        public ContextHandler(WorkspaceAddin.IEC61850Addon.Controls.TreeViewDrag treeview)
        {
            this.TreeView = treeview;
        }

        public void foo()
        {

        }

        public void InvokeMethod(string callMethod, WorkspaceAddin.IEC61850Addon.Model.ModelBase titem)
        {
            // First throws InvalidOperationException when no public method has this name;
            // GetMethods also returns inherited public methods, and with overloads the one picked
            // depends on GetMethods' order, which is not fixed.
            MethodInfo method = (from m in this.GetType().GetMethods() where m.Name == callMethod select m).First<MethodInfo>();
            method.Invoke(this,new object[]{titem});
        }

        /// <summary>
        /// A Connection becomes one UDINT RepVariable named "&lt;ServerName&gt;!ConnectionState" on
        /// its parent driver's identification and its network address, handed to
        /// zenonAccess.ConnectRema; ServerName "IED1" gives "IED1!ConnectionState". A Driver
        /// recurses once per connection, and any other item type does nothing.
        /// </summary>
        public void Create_RemaSupervision(WorkspaceAddin.IEC61850Addon.Model.ModelBase item)
        {
            if (item is WorkspaceAddin.IEC61850Addon.Model.Connection)
            {
                WorkspaceAddin.IEC61850Addon.Model.Connection con = item as WorkspaceAddin.IEC61850Addon.Model.Connection;
                WorkspaceAddin.IEC61850Addon.Model.RepVariable var = new WorkspaceAddin.IEC61850Addon.Model.RepVariable();
                var.Driver = con.Parent.identification;
                var.NetAddress = con.NetAdress;
                var.VariableName = con.ServerName + "!ConnectionState";
                var.DataType = "UDINT";
                var.DataObjectType = zenOn.tpKanaltypes.tp_VARIABLE;

                
                WorkspaceAddin.IEC61850Addon.Data.zenonAccess access = new zenonAccess(MainDialog.project);
                access.ConnectRema(var);
            }
            else if (item is WorkspaceAddin.IEC61850Addon.Model.Driver)
            {
                WorkspaceAddin.IEC61850Addon.Model.Driver driver = item as WorkspaceAddin.IEC61850Addon.Model.Driver;
                foreach (WorkspaceAddin.IEC61850Addon.Model.Connection con in driver.Connections())
                {
                    Create_RemaSupervision(con);
                }
            }
        }
        /// <summary>
        /// Adds a new Driver to ConfigData and a root tree node tagged with its GUID, then selects
        /// and highlights the node and starts label editing so the driver is named at once; the
        /// item argument is not used.
        /// </summary>
        public void New_Driver(WorkspaceAddin.IEC61850Addon.Model.ModelBase item)
        {
            WorkspaceAddin.IEC61850Addon.Model.Driver driver=new WorkspaceAddin.IEC61850Addon.Model.Driver();
            Data.Instance.ConfigData.Add(driver);
            TreeNode treenode = new TreeNode();
            treenode.Text = "Edit";
            treenode.Tag = driver.GUID;
            System.Diagnostics.Debug.Print("new driver");
            TreeView.Nodes.Add(treenode);
            TreeView.SelectedNode = treenode;
            TreeView.LabelEdit = true;
            if (TreeView.SelectedNode != null)
            {
                TreeView.SelectedNode.BackColor = System.Drawing.SystemColors.Highlight;
                TreeView.SelectedNode.ForeColor = System.Drawing.SystemColors.HighlightText;

                if (!TreeView.SelectedNode.IsEditing)
                {
                    TreeView.SelectedNode.BeginEdit();
                }
            }
        }
        public void Collapse_All(WorkspaceAddin.IEC61850Addon.Model.ModelBase item)
        {
            TreeView.CollapseAll();
        }

        public void Expand_All(WorkspaceAddin.IEC61850Addon.Model.ModelBase item)
        {
            TreeView.ExpandAll();
        }
        public void Delete(WorkspaceAddin.IEC61850Addon.Model.ModelBase item)
        {
            item.Delete();
            Data.Instance.RaiseDataChangedEvent(item, ChangeType.Deleted);
        }

        /// <summary>
        /// Drivers are renamed in place through the tree view; every other item opens NodeSettings,
        /// and Edited is raised only when that dialog returns OK.
        /// </summary>
        public void Edit(WorkspaceAddin.IEC61850Addon.Model.ModelBase item)
        {
            if (item is WorkspaceAddin.IEC61850Addon.Model.Driver)
            {
                TreeView.InvokeEdit(item);
            }
            else if (EditItem(item))
            {
                Data.Instance.RaiseDataChangedEvent(item, ChangeType.Edited);
            }
        }

        /// <summary>
        /// Returns true only for DialogResult.OK; Cancel or closing the dialog gives false.
        /// </summary>
        private bool EditItem(ModelBase item)
        {
            NodeSettings settings = new NodeSettings(item);

            if (settings.ShowDialog() == DialogResult.OK)
                return true;

            return false;
        }

        /// <summary>
        /// The child comes from item.NewSub and is removed again with Delete when the dialog is not
        /// confirmed; the log message, which names the parent item, and the Added event for the
        /// child are raised in both cases.
        /// </summary>
        public void New(WorkspaceAddin.IEC61850Addon.Model.ModelBase item)
        {
            ModelBase newItem = item.NewSub();

            if (!EditItem(newItem))
            {
                newItem.Delete();
            }

            MessageObserver.Instance.NewMessage("Create new Item " + item.VisibleName() + " " + item.GetType().ToString());
            Data.Instance.RaiseDataChangedEvent(newItem, ChangeType.Added);
        }

        public void Create_Variables(WorkspaceAddin.IEC61850Addon.Model.ModelBase item)
        {
            List<WorkspaceAddin.IEC61850Addon.Model.RepVariable> vars = item.GetVariables();
            VariableSelection selection = new VariableSelection(vars);
            selection.ShowDialog();
        }
        /// <summary>
        /// Creates every variable of the item in zenon without a selection dialog, one
        /// CreateZenonVariable call each.
        /// </summary>
        public void Create_All_Variables(WorkspaceAddin.IEC61850Addon.Model.ModelBase item)
        {
            foreach (WorkspaceAddin.IEC61850Addon.Model.RepVariable var in item.GetVariables())
            {
                MainDialog.CreateZenonVariable(var);
            }
        }

        public void Create_all_Connections(WorkspaceAddin.IEC61850Addon.Model.ModelBase item)
        {
            ViewModelObserver.InsertAllConnections(item);
        }

        /// <summary>
        /// For each SCD connection whose ServerName is not yet the identification of a ConfigData
        /// item, adds a Driver with that identification, inserts the connection under it and raises
        /// Added. The driver joins ConfigData before the next connection is checked, so later
        /// connections with the same ServerName are skipped; the item argument is not used.
        /// </summary>
        public void CreateAllIEDs(WorkspaceAddin.IEC61850Addon.Model.ModelBase item)
        {
            foreach (Connection con in Data.Instance.ScdData.Connections())
            {
                if (!Data.Instance.ConfigData.Any(nitem=>nitem.identification == con.ServerName))
                {
                    Driver driver = new Driver();
                    driver.identification = con.ServerName;
                    Data.Instance.ConfigData.Add(driver);
                    Data.Instance.InsertItems(new List<ModelBase>() { con }, driver);
                    Data.Instance.RaiseDataChangedEvent(driver, ChangeType.Added);
                }
            }
        }
    }
}
