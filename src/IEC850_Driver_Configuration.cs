/*
 * Runs as a workspace wizard that lets the user copy server connections from a substation
 * configuration file (.icd, .cid, .scd and similar) onto IEC850 drivers of the active zenon
 * project, then writes the driver configurations. On load, Worker.BuildZenonTreeView fills the
 * right tree from the project and returns the driver dictionary that every later edit changes;
 * opening a file rebuilds that tree and fills the left one through Worker.BuildDataFileTree. Drag
 * and drop and the two context menus keep tree nodes and dictionary entries in step, and the key
 * and net address of the last added connection reach the caller through two shared fields. OK
 * passes each dictionary entry to Worker.WriteDriverConfigToFile and reports through a
 * subject/observer pair into a Progress window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using zenOn;
using System.IO;
using System.Linq;

namespace WorkspaceAddin
{
    /// <summary>
    /// Non-modal form whose tree nodes carry a Tag of "zenonDriver" or "zenonConnection"; the
    /// handlers switch on those strings and on context menu item captions, so a renamed tag or
    /// caption no longer matches any case and the action is skipped.
    /// </summary>
    public class IEC850_Driver_Configuration : Form
    {
        /// <summary>
        /// Pairs of description|pattern, eight entries in all; OpenFileDialog preselects the first
        /// (.icd) because its FilterIndex starts at 1.
        /// </summary>
        private const string FILEDIALOG_FILTER = "IED Capability Description files (*.icd)|*.icd|Instantiated IED Description files (*.iid)|*.iid|Configured IED Description files (*.cid)|*.cid|System Specification Description files (*.ssd)|*.ssd|System Configuration Description files (*.scd)|*.scd|System Exchange Description files (*.sed)|*.sed|XML files (*.xml)|*.xml|All files (*.*)|*.*";
        /// <summary>
        /// Set by the constructor; Load, OK and the writing loop read its ActiveDocument, so it
        /// must be non-null by the time the form is shown.
        /// </summary>
        public IZenWorkspace zenonWorkspace;
        /// <summary>
        /// Driver name to ZenonDriver; each driver's d_ServerBlock maps a connection key to a
        /// ServerBlock. Replaced by Worker.BuildZenonTreeView on load and on every file open, and
        /// created empty by addOrRemoveDriverToDictionary if still null when the first driver is
        /// added.
        /// </summary>
        private Dictionary<String, ZenonDriver> d_zenonDrivers;
        private OpenFileDialog ofd;
        /// <summary>
        /// Disposed and recreated on each addNewdriver call, so only one NewDriver dialog is alive
        /// at a time.
        /// </summary>
        private NewDriver m_NewDriver;
        /// <summary>
        /// Created by startAutomaticConfiguration, which attaches one observer writing into the
        /// progress box.
        /// </summary>
        public ConcreteSubject subject;
        /// <summary>
        /// Created on OK, either for the no-change report or for the writing run.
        /// </summary>
        public Progress m_Progress;
        /// <summary>
        /// Disposed and recreated on every connection-menu click, whichever item was chosen.
        /// </summary>
        private EditNetAdress m_EditNetAdress;
        /// <summary>
        /// Node under the pointer at the last mouse down on either tree, or null over empty space;
        /// the menu handlers act on this node, not on the current selection.
        /// </summary>
        private TreeNode nodeForContextMenu;

        private IContainer components;
        private Button btnCancel;
        private Button btnOk;
        private Button btnBrowse;
        private TabControl tcConfigDriver;
        private TabPage tabPage1;
        private GroupBox gbDeviceDataFile;
        private TextBox tbDataFile;
        private GroupBox groupBox1;
        private Label lblFileData;
        public TreeView tvDataFile;
        private SplitContainer splitContainer1;
        private Label lblZenonData;
        public TreeView tvZenonIEC850Drivers;
        private ContextMenuStrip cmDriver;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ContextMenuStrip cmConnection;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItem5;
        
        #region Main Methods
        /// <summary>
        /// Fixed wizard metadata returned as constants; GetWizardVersion and IsZenOnWizard follow
        /// the same pattern.
        /// </summary>
        public static string GetWizardName() { return "IEC850 Driver Configuration"; }
        public static string GetWizardInfo() { return "Automatic configuration of IEC850 drivers"; }
        public static string GetWizardCategory() { return "Variables"; }

        public static Boolean IsZenOnWizard() { return true; }
        public static int GetWizardVersion() { return 1; }
        /// <summary>
        /// Show is non-modal and returns at once; the IsDisposed check skips a form the constructor
        /// already closed after a failed check.
        /// </summary>
        public void StartWizard()
        {
            if (!IsDisposed)
            {
                this.Show();
            }
        }



        #endregion

        /// <summary>
        /// Key prefix of the connection last added by addOrRemoveConnectionToDictionary;
        /// dragDropBetweenTrees reads it right after that call to name the new node, so nothing may
        /// add another connection in between.
        /// </summary>
        private string guid = string.Empty;
        /// <summary>
        /// Net address, as a string, given to the connection last added; both drag-drop methods put
        /// it in front of the copied node's text, with the same read-right-after rule as guid.
        /// </summary>
        private string netAdressDataFile = string.Empty;

        #region Create an Application instance
        /// <summary>
        /// Without a workspace the OK button is disabled and an error is shown; zenonWorkspace
        /// stays null.
        /// </summary>
        public IEC850_Driver_Configuration()
        {
            InitializeComponent();
            btnOk.Enabled = false;
            MessageBox.Show("You must set the this.Application Parameter", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Stores the workspace, then checks in order that one is loaded, that it has an active
        /// document, that the document is not global and that it is checked out; the first failure
        /// shows its own message.
        /// </summary>
        public IEC850_Driver_Configuration(IZenWorkspace myZenWorkspace)
        {
            InitializeComponent();
            zenonWorkspace = myZenWorkspace;
            // Close() disposes the form that is not shown yet; each check returns after it, so
            // StartWizard does not show it.
            if (zenonWorkspace == null)
            {
                MessageBox.Show("There is no workspace loaded. Load a workspace!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            if (zenonWorkspace.ActiveDocument == null)
            {
                MessageBox.Show("There is no active project. Load a project!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            if (zenonWorkspace.ActiveDocument.IsGlobal)
            {
                MessageBox.Show("This is a global project. Please select another project", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            if (!zenonWorkspace.ActiveDocument.IsCheckedOut())
            {
                MessageBox.Show("This is a multi-user project. Please select another project", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
        }

        #endregion

        /// <summary>
        /// Runs on the first Show, after the constructor checks passed; fills the project label,
        /// the driver tree and the driver dictionary.
        /// </summary>
        private void IEC850_Driver_Configuration_Load(object sender, EventArgs e)
        {
            lblZenonData.Text = "Project name: " + zenonWorkspace.ActiveDocument.Name;
            d_zenonDrivers = Worker.BuildZenonTreeView(zenonWorkspace,tvZenonIEC850Drivers);
        }

        /// <summary>
        /// Collects, lets pending finalizers run, and collects again so objects released by those
        /// finalizers are reclaimed too.
        /// </summary>
        private void IEC850_Driver_Configuration_FormClosed(object sender, FormClosedEventArgs e)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Asks before replacing the trees only when this session has added something; exceptions
        /// are logged and the form stays open.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                // The warning appears when the driver tree holds a driver or connection made here;
                // everything read from the project is gray.
                if (tvZenonIEC850Drivers.Nodes.Cast<TreeNode>().Any(d => d.ForeColor != Color.Gray || d.Nodes.Cast<TreeNode>().Any(c => c.ForeColor != Color.Gray)))
                {
                    // OK goes on to the file dialog; Cancel returns and leaves both trees and the
                    // dictionary as they are.
                    if (MessageBox.Show("The configurations made will be lost!\nCancel to return to the configuration.", "Attention", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        openFile();
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    openFile();
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "btnBrowse_Click");
            }
        }

        /// <summary>
        /// Does nothing if the dialog is cancelled. Otherwise both trees are cleared and the driver
        /// tree and dictionary rebuilt from the project, so drivers and connections added in this
        /// session are discarded before the new file is read.
        /// </summary>
        private void openFile()
        {
            ofd = new OpenFileDialog();
            ofd.Filter = FILEDIALOG_FILTER;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // SafeFileName holds only the name for display; the full path in FileName is what
                // the worker reads.
                tbDataFile.Text = ofd.SafeFileName;
                // The text box stays disabled while both trees are built and is enabled again
                // afterwards.
                tbDataFile.Enabled = false;
                tvDataFile.Nodes.Clear();
                tvZenonIEC850Drivers.Nodes.Clear();
                d_zenonDrivers = Worker.BuildZenonTreeView(zenonWorkspace,tvZenonIEC850Drivers);
                Worker.BuildDataFileTree(tvDataFile, ofd.FileName);
                lblFileData.Text = "File name: " + tbDataFile.Text;
                tbDataFile.Enabled = true;
            }
        }

        /// <summary>
        /// Closes only after confirmation; nothing is written.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do you want to cancel?", "Attention", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                Close();
            }
        }

        /// <summary>
        /// Three outcomes: no drivers at all gives a no-change report, new drivers without
        /// connections need confirmation, and anything else starts writing at once.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (d_zenonDrivers == null || d_zenonDrivers.Count == 0)
                {
                    // No-change path: the progress window opens, this form closes, and three lines
                    // go into the progress box through Invoker before the log is written.
                    m_Progress = new Progress();
                    m_Progress.Show();
                    Close();
                    Invoker.InvokeControlMethodCall<RichTextBox>(m_Progress.rtbProgress, "AppendText", new object[] { "Started: " + DateTime.Now + "\nUser: " + Environment.UserName + "\n"});
                    Invoker.InvokeControlMethodCall<RichTextBox>(m_Progress.rtbProgress, "AppendText", new object[] { DateTime.Now.ToShortTimeString() + ": No changes made.\n"});
                    Invoker.InvokeControlMethodCall<RichTextBox>(m_Progress.rtbProgress, "AppendText", new object[] { "Finished: " + DateTime.Now });
                    Logger.getInstance().writeLog();
                }
                else if (checkConfiguredDriversConnectionsMissing())
                {
                    if (MessageBox.Show("The configuration contains drivers without connections assigned to them!\nCancel: reconfigure.\nOk: use current configuration.", "Attention", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        startAutomaticConfiguration();
                    }
                }
                else
                {
                    startAutomaticConfiguration();
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "btnOk_Click");
            }
        }

        /// <summary>
        /// Opens the progress window, closes this form, then writes each driver entry in dictionary
        /// order and reports start, each failure and the finish through the subject before the log
        /// is written.
        /// </summary>
        public void startAutomaticConfiguration()
        {
            try
            {
                Worker m_Woker = new Worker();
                subject = new ConcreteSubject();
                m_Progress = new Progress();
                // The observer is bound to the progress box, so setSubjectStateAndNotify output
                // lands there.
                subject.Attach(new ConcreteObserver(subject, m_Progress.rtbProgress));
                // One step per driver, incremented only on success, so with 5 drivers and 1
                // failure the bar reaches 4 of 5.
                m_Progress.progressBar1.Maximum = d_zenonDrivers.Count;
                // The progress window's OK stays disabled until the loop and the finish message
                // are done.
                m_Progress.btnOk.Enabled = false;
                m_Progress.Show();
                // This form closes before writing; the loop keeps using this instance's dictionary
                // and workspace and passes the instance to the worker.
                Close();
                setSubjectStateAndNotify(subject, m_Progress, "Started: " + DateTime.Now + "\nUser: " + Environment.UserName);
                
                foreach (KeyValuePair<String,ZenonDriver> p_config in d_zenonDrivers)
                {
                    // Each entry is written under the project's driver-project module path.
                    if (m_Woker.WriteDriverConfigToFile(p_config, zenonWorkspace.ActiveDocument.get_ModulePath(zenOn.tpModulePaths.tpmpDrivProj),this))
                    {
                        m_Progress.progressBar1.Increment(1);
                    }
                    else
                    {
                        setSubjectStateAndNotify(subject, m_Progress, "Error occured processing: " + p_config.Key + " please check log file!");
                    }
                }
                
                // The bar is reset once all drivers are processed, whatever the outcome.
                m_Progress.progressBar1.Value = 0;

                setSubjectStateAndNotify(subject, m_Progress, "Finished: " + DateTime.Now);
                m_Progress.btnOk.Enabled = true;

                Logger.getInstance().writeLog();

                Close();
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "startAutomaticConfiguration");
            }
        }

        /// <summary>
        /// Only drivers created in this session (isNewDriver) are checked; project drivers without
        /// connections do not count. Returns true at the first new driver whose server dictionary
        /// is null or empty, and false when the dictionary itself is null.
        /// </summary>
        private bool checkConfiguredDriversConnectionsMissing()
        {
            if (d_zenonDrivers == null)
            {
                return false;
            }
            foreach (KeyValuePair<String, ZenonDriver> p_config in d_zenonDrivers)
            {
                if (p_config.Value.isNewDriver)
                {
                    if (p_config.Value.d_ServerBlock == null || p_config.Value.d_ServerBlock.Count == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The state is set before Notify so the attached observers see the new text; exceptions
        /// are logged and not passed on.
        /// </summary>
        public void setSubjectStateAndNotify(ConcreteSubject p_Subject, Progress p_Progress, string state)
        {
            try
            {
                p_Subject.SubjectState = state;
                p_Subject.Notify(p_Progress.rtbProgress);
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "setSubjectStateAndNotify");
            }
        }

        #region drag&drop handling
        /// <summary>
        /// Only the driver tree has AllowDrop, so drops land there. A source from the file tree
        /// goes to dragDropBetweenTrees, one from the driver tree to dragDropInTree; a connection
        /// target is replaced by its parent driver, so both methods receive a driver node.
        /// </summary>
        private void tv_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // The data format name matches the TreeNode type passed to DoDragDrop in
                // tv_MouseDown; other dragged data is ignored.
                if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
                {
                    TreeNode sourceNode;
                    TreeView treeView = (TreeView)sender;
                    Point pt = treeView.PointToClient(new Point(e.X, e.Y));
                    TreeNode targetNode = treeView.GetNodeAt(pt);
                    if (targetNode == null)
                    {
                        targetNode = treeView.GetNodeAt(pt);
                    }
                    if (targetNode != null)
                    {
                        sourceNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                        if (targetNode.TreeView != sourceNode.TreeView)
                        {
                            if (targetNode.Tag.ToString() == "zenonConnection")
                            {
                                dragDropBetweenTrees(sourceNode, targetNode.Parent);
                            }
                            else
                            {
                                dragDropBetweenTrees(sourceNode, targetNode);
                            }
                        }
                        else
                        {
                            targetNode = treeView.GetNodeAt(pt);
                            if (targetNode.Tag.ToString() == "zenonConnection")
                            {
                                dragDropInTree(sourceNode, targetNode.Parent);
                            }
                            else
                            {
                                dragDropInTree(sourceNode, targetNode);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "tv_DragDrop");
            }
        }

        /// <summary>
        /// Allows a move whenever a TreeNode is dragged over any node and selects that node as a
        /// visual target; the real checks on node kind and colour happen in the drop handlers.
        /// </summary>
        private void tv_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                TreeView treeView = (TreeView)sender;
                TreeNode sourceNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                e.Effect = DragDropEffects.None;
                if (sourceNode != null)
                {
                    Point pt = treeView.PointToClient(new Point(e.X, e.Y));
                    TreeNode targetNode = treeView.GetNodeAt(pt);
                    if (targetNode != null)
                    {
                        e.Effect = DragDropEffects.Move;
                        treeView.SelectedNode = targetNode;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "tv_DragOver");
            }
        }

        /// <summary>
        /// Any button records and selects the node under the pointer. A right click on the driver
        /// tree shows the menu for the node kind; any other button on a node starts a drag. So a
        /// right click never drags, and the file tree never shows a menu.
        /// </summary>
        private void tv_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                TreeView treeView = (TreeView)sender;
                nodeForContextMenu = treeView.GetNodeAt(e.X, e.Y);
                treeView.SelectedNode = nodeForContextMenu;
                if (e.Button == MouseButtons.Right)
                {
                    if (treeView.Name == "tvZenonIEC850Drivers")
                    {
                        if (nodeForContextMenu == null)
                        {
                            //no node selected
                            foreach (ToolStripItem menuItem in cmDriver.Items)
                            {
                                // Enabled flags persist between openings: empty space and gray
                                // drivers only ever disable "Delete driver", and only a right
                                // click on a driver added here enables every item again.
                                switch (menuItem.Text)
                                {
                                    case "Delete driver":
                                        menuItem.Enabled = false;
                                        break;
                                    case "New driver":
                                        break;
                                }
                            }
                            cmDriver.Show(Cursor.Position);
                        }
                        else
                        {
                            // Nodes with any other tag get no menu; a null Tag would throw here
                            // and be logged.
                            switch (nodeForContextMenu.Tag.ToString())
                            {
                                case "zenonDriver":
                                    if (nodeForContextMenu.ForeColor == Color.Gray)
                                    {
                                        foreach (ToolStripItem menuItem in cmDriver.Items)
                                        {
                                            switch (menuItem.Text)
                                            {
                                                case "Delete driver":
                                                    menuItem.Enabled = false;
                                                    break;
                                                case "New driver":
                                                    break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        foreach (ToolStripItem menuItem in cmDriver.Items)
                                        {
                                            menuItem.Enabled = true;
                                        }
                                    }
                                    cmDriver.Show(Cursor.Position);
                                    break;
                                case "zenonConnection":
                                    // A gray connection comes from the project, so edit and delete
                                    // are disabled; the "New driver" item is left as it is.
                                    if (nodeForContextMenu.ForeColor == Color.Gray)
                                    {
                                        foreach (ToolStripItem menuItem in cmConnection.Items)
                                        {
                                            switch (menuItem.Text)
                                            {
                                                case "Edit net adress":
                                                    menuItem.Enabled = false;
                                                    break;
                                                case "Delete connection":
                                                    menuItem.Enabled = false;
                                                    break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        foreach (ToolStripItem menuItem in cmConnection.Items)
                                        {
                                            menuItem.Enabled = true;
                                        }
                                    }
                                    cmConnection.Show(Cursor.Position);
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    if (nodeForContextMenu != null)
                    {
                        // Blocks until the drag ends; the drop handlers then read the node back
                        // from the data object.
                        treeView.DoDragDrop(nodeForContextMenu, DragDropEffects.Move);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "tv_MouseDown");
            }
        }

        /// <summary>
        /// Shows NewDriver modally and returns false on Cancel. On any other result a driver node
        /// is built with name and text both set to the entered name and the default colour, so it
        /// counts as editable, and it joins the tree only if the dictionary accepts the name.
        /// </summary>
        private bool addNewdriver()
        {
            try
            {
                Boolean success = false;
                m_NewDriver?.Dispose();
                m_NewDriver = new NewDriver();
                if (m_NewDriver.ShowDialog() == DialogResult.Cancel)
                {
                    return success;
                }
                TreeNode newDriverNode = new TreeNode();
                newDriverNode.Name = m_NewDriver.DriverName;
                newDriverNode.Text = m_NewDriver.DriverName;
                newDriverNode.Tag = "zenonDriver";
                // The assignment keeps the dictionary result as the return value; a duplicate name
                // shows a warning and the node is never added.
                if (success = addOrRemoveDriverToDictionary(newDriverNode.Text, true))
                {
                    tvZenonIEC850Drivers.Nodes.Add(newDriverNode);
                    tvZenonIEC850Drivers.ExpandAll();
                }
                return success;
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "addNewdriver");
                return false;
            };
        }

        /// <summary>
        /// Dragging a driver-tree node over the form background allows a move; the node leaves
        /// the dictionary and the tree when it is dropped there.
        /// </summary>
        private void IEC850_Driver_Configuration_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                TreeNode sourceNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                e.Effect = DragDropEffects.None;
                if (sourceNode != null && sourceNode.TreeView == tvZenonIEC850Drivers && sourceNode.ForeColor != Color.Gray)
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "IEC850_Driver_Configuration_DragOver");
            }
        }

        /// <summary>
        /// Gray nodes are ignored. A driver leaves the dictionary by its Text together with all its
        /// connections; a connection leaves its parent driver's server dictionary, found by the
        /// parent's Text and the node's Name, before the node is removed from the tree.
        /// </summary>
        private void IEC850_Driver_Configuration_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                TreeNode sourceNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                if (sourceNode != null && sourceNode.TreeView == tvZenonIEC850Drivers && sourceNode.ForeColor != Color.Gray)
                {
                    switch (sourceNode.Tag.ToString())
                    {
                        case "zenonDriver":
                            addOrRemoveDriverToDictionary(sourceNode.Text, false);
                            break;
                        case "zenonConnection":
                            addOrRemoveConnectionToDictionary(sourceNode, sourceNode.Parent.Text, sourceNode.Name, false, true);
                            break;
                    }
                    sourceNode.Remove();
                    e.Effect = DragDropEffects.Move;
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "IEC850_Driver_Configuration_DragDrop");
            }
        }
        #endregion

        #region menu item clicks
        /// <summary>
        /// Actions are picked by caption. "Delete driver" removes the dictionary entry by node Name
        /// and then the node; the menu only enables it over drivers added here.
        /// </summary>
        private void cmDriver_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Text)
            {
                case "New driver":
                    addNewdriver();
                    break;
                case "Delete driver":
                    if (nodeForContextMenu != null)
                    {
                        d_zenonDrivers.Remove(nodeForContextMenu.Name);
                        tvZenonIEC850Drivers.Nodes.Remove(nodeForContextMenu);
                    }
                    else
                    {
                        MessageBox.Show("To delete a driver please right click the driver node!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;
            }
        }

        /// <summary>
        /// Edit checks the new address against the parent driver's connections and renames the
        /// node; delete removes the connection from both dictionary and tree; "New driver" opens
        /// the same dialog as the driver menu.
        /// </summary>
        private void cmConnection_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            m_EditNetAdress?.Dispose();
            m_EditNetAdress = new EditNetAdress();
            switch (e.ClickedItem.Text)
            {
                case "Edit net adress":
                    if (m_EditNetAdress.ShowDialog() == DialogResult.Cancel)
                    {
                        return;
                    }
                    ZenonDriver m_zenonDriver;
                    // The parent driver node's Name is the dictionary key.
                    d_zenonDrivers.TryGetValue(nodeForContextMenu.Parent.Name, out m_zenonDriver);
                    // Every connection of the driver is compared, including the one being edited,
                    // so re-entering its current address is rejected as already used.
                    foreach (KeyValuePair<String, ServerBlock> m_ServerBlock in m_zenonDriver.d_ServerBlock)
                    {
                        if (m_ServerBlock.Value.NetAdress == m_EditNetAdress.NetAdress)
                        {
                            MessageBox.Show("Net adress is already used!\nPlease set unused net adress.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    ServerBlock p_ServerBlock;
                    // The node Name is the server dictionary key and stays unchanged; only the
                    // stored address and the visible text change.
                    m_zenonDriver.d_ServerBlock.TryGetValue(nodeForContextMenu.Name, out p_ServerBlock);
                    p_ServerBlock.NetAdress = m_EditNetAdress.NetAdress;
                    // Replaces the text before the first "_": "3_X" with new address 7 becomes
                    // "_X" and then "7_X".
                    nodeForContextMenu.Text = nodeForContextMenu.Text.Remove(0, nodeForContextMenu.Text.IndexOf("_"));
                    nodeForContextMenu.Text = m_EditNetAdress.NetAdress + nodeForContextMenu.Text;
                    break;
                case "Delete connection":
                    if (nodeForContextMenu != null)
                    {
                        ZenonDriver m_ZenonDriver;
                        d_zenonDrivers.TryGetValue(nodeForContextMenu.Parent.Name, out m_ZenonDriver);
                        m_ZenonDriver.d_ServerBlock.Remove(nodeForContextMenu.Name);
                        // The connection count is kept as a string of the dictionary size after
                        // each change.
                        m_ZenonDriver.NumberOfConnections = m_ZenonDriver.d_ServerBlock.Count.ToString();
                        nodeForContextMenu.Remove();
                    }
                    else
                    {
                        MessageBox.Show("To delete a connection please right click the connection node!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;
                case "New driver":
                    addNewdriver();
                    break;
            }
        }
        #endregion

        #region zenon drivers dctionary handling
        /// <summary>
        /// Adding creates a ZenonDriver marked hasDriverFile false and isNewDriver true, which is
        /// what checkConfiguredDriversConnectionsMissing looks for; a duplicate name shows a
        /// warning and returns false. Removing deletes the key, does nothing for an unknown name
        /// and still returns true.
        /// </summary>
        private Boolean addOrRemoveDriverToDictionary(String p_driverName, Boolean add)
        {
            try
            {
                if (d_zenonDrivers == null)
                {
                    d_zenonDrivers = new Dictionary<String, ZenonDriver>();
                }
                if (add)
                {
                    if (!d_zenonDrivers.ContainsKey(p_driverName))
                    {
                        d_zenonDrivers.Add(p_driverName, new ZenonDriver());
                        ZenonDriver m_zenonDriver;
                        d_zenonDrivers.TryGetValue(p_driverName, out m_zenonDriver);
                        m_zenonDriver.hasDriverFile = false;
                        m_zenonDriver.isNewDriver = true;
                    }
                    else
                    {
                        MessageBox.Show("Driver name already exist, could not be added", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                else
                {
                    d_zenonDrivers.Remove(p_driverName);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "addOrRemoveDriverToDictionary");
                return false;
            };
        }

        /// <summary>
        /// Three paths: add with inTree moves a driver-tree connection whose key already holds a
        /// "guid;" prefix, add without inTree takes a file-tree connection and gives it a new key,
        /// and remove deletes the key from the named driver. Each add stores the ServerBlock and
        /// sets the guid and netAdressDataFile fields; any exception, such as an unknown driver
        /// name, is logged and returns false.
        /// </summary>
        private Boolean addOrRemoveConnectionToDictionary(TreeNode sourceNode, String p_driverName, String p_Connection, Boolean add, Boolean inTree)
        {
            try
            {
                if (add)
                {
                    if (inTree)
                    {
                        guid = p_Connection.Remove(p_Connection.IndexOf(";"));
                        String serverName = p_Connection.Remove(0, p_Connection.IndexOf("_") + 1);
                        String primIP = p_Connection.Remove(0, p_Connection.IndexOf(";") + 1).Replace("_" + serverName, "");
                        String netAdress = sourceNode.Text.Remove(sourceNode.Text.IndexOf("_"));
                        ZenonDriver m_zenonDriver;
                        d_zenonDrivers.TryGetValue(p_driverName, out m_zenonDriver);
                        // A driver with no server dictionary gets a new empty one, so the address
                        // search below finds nothing in use and keeps the node's address.
                        if (m_zenonDriver.d_ServerBlock == null)
                        {
                            m_zenonDriver.d_ServerBlock = new Dictionary<string, ServerBlock>();
                            int newNetAdress = System.Convert.ToInt32(netAdress);
                            bool done;
                            do
                            {
                                done = false;
                                foreach (KeyValuePair<String, ServerBlock> m_ServerBlock in m_zenonDriver.d_ServerBlock)
                                {
                                    if (m_ServerBlock.Value.NetAdress == newNetAdress.ToString())
                                    {
                                        newNetAdress++;
                                        done = true;
                                        break;
                                    }
                                }
                            } while (done);

                            // The key is kept unchanged so the moved node's Name still finds its
                            // entry; an existing key returns false.
                            if (!m_zenonDriver.d_ServerBlock.ContainsKey(p_Connection))
                            {
                                m_zenonDriver.d_ServerBlock.Add(p_Connection, new ServerBlock());
                                ServerBlock m_serverBlock;
                                m_zenonDriver.d_ServerBlock.TryGetValue(p_Connection, out m_serverBlock);
                                m_serverBlock.PrimIpAdress = primIP;
                                m_serverBlock.ServerName = serverName;
                                m_serverBlock.NetAdress = newNetAdress.ToString();
                                netAdressDataFile = newNetAdress.ToString();
                                m_serverBlock.ServerGuid = guid;
                                m_zenonDriver.NumberOfConnections = m_zenonDriver.d_ServerBlock.Count.ToString();
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // Searches upward from the node's own address: with 2 and 3 in use and
                            // start 2 it goes 2, 3, 4 and stops at 4. The foreach restarts after
                            // each bump, so entry order does not matter.
                            int newNetAdress = System.Convert.ToInt32(netAdress);
                            bool done;
                            do
                            {
                                done = false;
                                foreach (KeyValuePair<String, ServerBlock> m_ServerBlock in m_zenonDriver.d_ServerBlock)
                                {
                                    if (m_ServerBlock.Value.NetAdress == newNetAdress.ToString())
                                    {
                                        newNetAdress++;
                                        done = true;
                                        break;
                                    }
                                }
                            } while (done);
                            if (!m_zenonDriver.d_ServerBlock.ContainsKey(p_Connection))
                            {
                                m_zenonDriver.d_ServerBlock.Add(p_Connection, new ServerBlock());
                                ServerBlock m_serverBlock;
                                m_zenonDriver.d_ServerBlock.TryGetValue(p_Connection, out m_serverBlock);
                                m_serverBlock.PrimIpAdress = primIP;
                                m_serverBlock.ServerName = serverName;
                                m_serverBlock.NetAdress = newNetAdress.ToString();
                                netAdressDataFile = newNetAdress.ToString();
                                m_serverBlock.ServerGuid = guid;
                                m_zenonDriver.NumberOfConnections = m_zenonDriver.d_ServerBlock.Count.ToString();
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        String serverName = p_Connection.Remove(0, p_Connection.IndexOf("_") + 1);
                        String primIP = p_Connection.Remove(p_Connection.IndexOf("_"));
                        // from data file
                        if (primIP == "[No IP]")
                        {
                            primIP = string.Empty;
                        }
                        ZenonDriver m_zenonDriver;
                        d_zenonDrivers.TryGetValue(p_driverName, out m_zenonDriver);
                        if (m_zenonDriver.d_ServerBlock == null)
                        {
                            m_zenonDriver.d_ServerBlock = new Dictionary<string, ServerBlock>();
                            //find available net adress
                            int newNetAdress = 1;
                            bool done;
                            do
                            {
                                done = false;
                                foreach (KeyValuePair<String, ServerBlock> m_ServerBlock in m_zenonDriver.d_ServerBlock)
                                {
                                    if (m_ServerBlock.Value.NetAdress == newNetAdress.ToString())
                                    {
                                        newNetAdress++;
                                        done = true;
                                        break;
                                    }
                                }
                            } while (done);
                            // Stored keys carry a "guid;" prefix, so an existing entry is found
                            // by the end of its key. A server already on this driver is not
                            // added again.
                            if (!m_zenonDriver.d_ServerBlock.Keys.Any(k => k.EndsWith(";" + p_Connection)))
                            {
                                // A new guid per added connection prefixes the key, is stored as
                                // ServerGuid and left in the guid field for dragDropBetweenTrees.
                                guid = Guid.NewGuid().ToString();
                                m_zenonDriver.d_ServerBlock.Add(guid + ";" + p_Connection, new ServerBlock());
                                ServerBlock m_serverBlock;
                                m_zenonDriver.d_ServerBlock.TryGetValue(guid + ";" + p_Connection, out m_serverBlock);
                                m_serverBlock.PrimIpAdress = primIP;
                                m_serverBlock.ServerName = serverName;
                                m_serverBlock.NetAdress = newNetAdress.ToString();
                                netAdressDataFile = newNetAdress.ToString();
                                // Marked as new so it can be told apart from connections read from
                                // the project.
                                m_serverBlock.IsNewConnection = true;
                                m_serverBlock.ServerGuid = guid;
                                m_zenonDriver.NumberOfConnections = m_zenonDriver.d_ServerBlock.Count.ToString();
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            //find available net adress
                            int newNetAdress = 1;
                            bool done;
                            do
                            {
                                done = false;
                                foreach (KeyValuePair<String, ServerBlock> m_ServerBlock in m_zenonDriver.d_ServerBlock)
                                {
                                    if (m_ServerBlock.Value.NetAdress == newNetAdress.ToString())
                                    {
                                        newNetAdress++;
                                        done = true;
                                        break;
                                    }
                                }
                            } while (done);
                            if (!m_zenonDriver.d_ServerBlock.Keys.Any(k => k.EndsWith(";" + p_Connection)))
                            {
                                guid = Guid.NewGuid().ToString();
                                m_zenonDriver.d_ServerBlock.Add(guid + ";" + p_Connection, new ServerBlock());
                                ServerBlock m_serverBlock;
                                m_zenonDriver.d_ServerBlock.TryGetValue(guid + ";" + p_Connection, out m_serverBlock);
                                m_serverBlock.PrimIpAdress = primIP;
                                m_serverBlock.ServerName = serverName;
                                m_serverBlock.NetAdress = newNetAdress.ToString();
                                netAdressDataFile = newNetAdress.ToString();
                                m_serverBlock.IsNewConnection = true;
                                m_serverBlock.ServerGuid = guid;
                                m_zenonDriver.NumberOfConnections = m_zenonDriver.d_ServerBlock.Count.ToString();
                            }
                            else
                            {
                                // existing connection, nothing to do
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    // The key must match exactly; an unknown key removes nothing, but the count
                    // string is refreshed either way.
                    ZenonDriver m_zenonDriver;
                    d_zenonDrivers.TryGetValue(p_driverName, out m_zenonDriver);
                    m_zenonDriver.d_ServerBlock.Remove(p_Connection);
                    m_zenonDriver.NumberOfConnections = m_zenonDriver.d_ServerBlock.Count.ToString();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "addOrRemoveConnectionToDictionary");
                return false;
            };
        }
        #endregion

        #region private methodes
        /// <summary>
        /// Moves a connection from one driver to another within the driver tree; drivers and gray
        /// connections are not moved. The old entry is removed first so its own address is free,
        /// then the entry is added under the destination driver's Text, and the copied node's
        /// address prefix is replaced with the one the add chose.
        /// </summary>
        private void dragDropInTree(TreeNode p_SourceNode, TreeNode p_DestinationNode)
        {
            try
            {
                switch (p_SourceNode.Tag.ToString())
                {
                    case "zenonConnection":
                        // tv_DragDrop has already replaced a connection target by its driver, and
                        // the || stops before Parent is read for a driver node, whose Parent is
                        // null.
                        if (p_DestinationNode.Tag.ToString() == "zenonDriver" || p_DestinationNode.Parent.Tag.ToString() == "zenonDriver")
                        {
                            if (p_SourceNode.ForeColor != Color.Gray)
                            {
                                addOrRemoveConnectionToDictionary(p_SourceNode, p_SourceNode.Parent.Text, p_SourceNode.Name, false, true);// "true": we are in tree -> different from data file
                                if (p_DestinationNode.Tag.ToString() == "zenonConnection")
                                {
                                    addOrRemoveConnectionToDictionary(p_SourceNode, p_DestinationNode.Parent.Text, p_SourceNode.Name, true, true);
                                }
                                else
                                {
                                    addOrRemoveConnectionToDictionary(p_SourceNode, p_DestinationNode.Text, p_SourceNode.Name, true, true);
                                }
                                // The clone keeps Name, Tag and colour, so the dictionary key
                                // still matches; "3_X" dropped on a driver already using 3 becomes
                                // "4_X".
                                TreeNode m_Node = (TreeNode)p_SourceNode.Clone();
                                m_Node.Text = m_Node.Text.Remove(0, m_Node.Text.IndexOf("_"));
                                m_Node.Text = netAdressDataFile + m_Node.Text;
                                p_DestinationNode.Nodes.Add(m_Node);
                                p_DestinationNode.Expand();
                                p_SourceNode.Remove();
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "dragDropInTree");
            };
        }

        /// <summary>
        /// Copies a file-tree connection onto a driver, which may be one read from the project; the
        /// source node stays in the file tree, so the same server can go to several drivers. A
        /// false result, such as the server already being on that driver, adds no node.
        /// </summary>
        private void dragDropBetweenTrees(TreeNode p_SourceNode, TreeNode p_DestinationNode)
        {
            try
            {
                switch (p_SourceNode.Tag.ToString())
                {
                    case "zenonConnection":
                        if (p_DestinationNode.Tag.ToString() == "zenonDriver" || p_DestinationNode.Parent.Tag.ToString() == "zenonDriver")
                        {
                            if (!addOrRemoveConnectionToDictionary(p_SourceNode, p_DestinationNode.Text, p_SourceNode.Name, true, false))
                            {
                                return;
                            }
                            TreeNode m_Node = (TreeNode)p_SourceNode.Clone();
                            // The Name follows the "guid;" key pattern using the source node's
                            // Text, and the Text gets the chosen address and "_" in front, which
                            // later edits and in-tree moves split on.
                            m_Node.Name = guid + ";" + p_SourceNode.Text;
                            m_Node.Text = netAdressDataFile + "_" + p_SourceNode.Text;
                            p_DestinationNode.Nodes.Add(m_Node);
                            p_DestinationNode.Expand();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "dragDropBetweenTrees");
            };
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the container, which owns both context menus created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the driver tree and the form have AllowDrop; the context menus are not assigned to
        /// any control but shown by tv_MouseDown, and the menu item captions set here are the
        /// strings the handlers match.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnBrowse = new Button();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.tcConfigDriver = new TabControl();
            this.tabPage1 = new TabPage();
            this.groupBox1 = new GroupBox();
            this.splitContainer1 = new SplitContainer();
            this.lblFileData = new Label();
            this.tvDataFile = new TreeView();
            this.lblZenonData = new Label();
            this.tvZenonIEC850Drivers = new TreeView();
            this.gbDeviceDataFile = new GroupBox();
            this.tbDataFile = new TextBox();
            this.cmDriver = new ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripMenuItem();
            this.cmConnection = new ContextMenuStrip(this.components);
            this.toolStripMenuItem3 = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripMenuItem();
            this.toolStripMenuItem5 = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tcConfigDriver.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.gbDeviceDataFile.SuspendLayout();
            this.cmDriver.SuspendLayout();
            this.cmConnection.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new Point(218, 19);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(28, 20);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(604, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOk.Location = new Point(604, 35);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // tcConfigDriver
            // 
            this.tcConfigDriver.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tcConfigDriver.Controls.Add(this.tabPage1);
            this.tcConfigDriver.Location = new Point(13, 13);
            this.tcConfigDriver.Name = "tcConfigDriver";
            this.tcConfigDriver.SelectedIndex = 0;
            this.tcConfigDriver.Size = new Size(585, 661);
            this.tcConfigDriver.TabIndex = 11;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = SystemColors.Control;
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.gbDeviceDataFile);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(577, 635);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Configuration";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.splitContainer1);
            this.groupBox1.Location = new Point(6, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(565, 571);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Treeview";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(3, 16);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.lblFileData);
            this.splitContainer1.Panel1.Controls.Add(this.tvDataFile);
            this.splitContainer1.Panel2.Controls.Add(this.lblZenonData);
            this.splitContainer1.Panel2.Controls.Add(this.tvZenonIEC850Drivers);
            this.splitContainer1.Size = new Size(559, 552);
            this.splitContainer1.SplitterDistance = 280;
            this.splitContainer1.TabIndex = 0;
            // 
            // lblFileData
            // 
            this.lblFileData.AutoSize = true;
            this.lblFileData.Location = new Point(6, 0);
            this.lblFileData.Name = "lblFileData";
            this.lblFileData.Size = new Size(58, 13);
            this.lblFileData.TabIndex = 29;
            this.lblFileData.Text = "File name: ";
            // 
            // tvDataFile
            // 
            this.tvDataFile.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tvDataFile.Location = new Point(6, 18);
            this.tvDataFile.Name = "tvDataFile";
            this.tvDataFile.Size = new Size(271, 532);
            this.tvDataFile.TabIndex = 28;
            this.tvDataFile.DragDrop += new DragEventHandler(this.tv_DragDrop);
            this.tvDataFile.MouseDown += new MouseEventHandler(this.tv_MouseDown);
            this.tvDataFile.DragOver += new DragEventHandler(this.tv_DragOver);
            // 
            // lblZenonData
            // 
            this.lblZenonData.AutoSize = true;
            this.lblZenonData.Location = new Point(3, 0);
            this.lblZenonData.Name = "lblZenonData";
            this.lblZenonData.Size = new Size(75, 13);
            this.lblZenonData.TabIndex = 29;
            this.lblZenonData.Text = "Project name: ";
            // 
            // tvZenonIEC850Drivers
            // 
            this.tvZenonIEC850Drivers.AllowDrop = true;
            this.tvZenonIEC850Drivers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tvZenonIEC850Drivers.Location = new Point(3, 18);
            this.tvZenonIEC850Drivers.Name = "tvZenonIEC850Drivers";
            this.tvZenonIEC850Drivers.Size = new Size(271, 532);
            this.tvZenonIEC850Drivers.TabIndex = 28;
            this.tvZenonIEC850Drivers.DragDrop += new DragEventHandler(this.tv_DragDrop);
            this.tvZenonIEC850Drivers.MouseDown += new MouseEventHandler(this.tv_MouseDown);
            this.tvZenonIEC850Drivers.DragOver += new DragEventHandler(this.tv_DragOver);
            // 
            // gbDeviceDataFile
            // 
            this.gbDeviceDataFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gbDeviceDataFile.Controls.Add(this.tbDataFile);
            this.gbDeviceDataFile.Controls.Add(this.btnBrowse);
            this.gbDeviceDataFile.Location = new Point(6, 6);
            this.gbDeviceDataFile.Name = "gbDeviceDataFile";
            this.gbDeviceDataFile.Size = new Size(565, 46);
            this.gbDeviceDataFile.TabIndex = 11;
            this.gbDeviceDataFile.TabStop = false;
            this.gbDeviceDataFile.Text = "File selection";
            // 
            // tbDataFile
            // 
            this.tbDataFile.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.tbDataFile.Location = new Point(12, 19);
            this.tbDataFile.Name = "tbDataFile";
            this.tbDataFile.Size = new Size(200, 20);
            this.tbDataFile.TabIndex = 12;
            // 
            // cmDriver
            // 
            this.cmDriver.Items.AddRange(new ToolStripItem[] { this.toolStripMenuItem1, this.toolStripMenuItem2 });
            this.cmDriver.Name = "cmDriver";
            this.cmDriver.RenderMode = ToolStripRenderMode.System;
            this.cmDriver.Size = new Size(141, 48);
            this.cmDriver.ItemClicked += new ToolStripItemClickedEventHandler(this.cmDriver_ItemClicked);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(140, 22);
            this.toolStripMenuItem1.Tag = "Add";
            this.toolStripMenuItem1.Text = "New driver";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(140, 22);
            this.toolStripMenuItem2.Tag = "Delete";
            this.toolStripMenuItem2.Text = "Delete driver";
            // 
            // cmConnection
            // 
            this.cmConnection.Items.AddRange(new ToolStripItem[] { this.toolStripMenuItem3, this.toolStripMenuItem4, this.toolStripSeparator1, this.toolStripMenuItem5 });
            this.cmConnection.Name = "cmConnection";
            this.cmConnection.Size = new Size(171, 98);
            this.cmConnection.ItemClicked += new ToolStripItemClickedEventHandler(this.cmConnection_ItemClicked);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(170, 22);
            this.toolStripMenuItem3.Text = "Edit net adress";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new Size(170, 22);
            this.toolStripMenuItem4.Text = "Delete connection";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new Size(170, 22);
            this.toolStripMenuItem5.Text = "New driver";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(167, 6);
            // 
            // IEC850_Driver_Configuration
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(684, 686);
            this.Controls.Add(this.tcConfigDriver);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new Size(700, 725);
            this.Name = "IEC850_Driver_Configuration";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "IEC850 driver configuration";
            this.Load += new EventHandler(this.IEC850_Driver_Configuration_Load);
            this.DragDrop += new DragEventHandler(this.IEC850_Driver_Configuration_DragDrop);
            this.FormClosed += new FormClosedEventHandler(this.IEC850_Driver_Configuration_FormClosed);
            this.DragOver += new DragEventHandler(this.IEC850_Driver_Configuration_DragOver);
            this.tcConfigDriver.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.gbDeviceDataFile.ResumeLayout(false);
            this.gbDeviceDataFile.PerformLayout();
            this.cmDriver.ResumeLayout(false);
            this.cmConnection.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
