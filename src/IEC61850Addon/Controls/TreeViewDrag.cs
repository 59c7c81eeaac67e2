/*
 * Shows configuration data from the Data.Data singleton as a tree and adds multi-selection,
 * context menus, renaming and drop handling on top of the WinForms TreeView. In configuration mode
 * (HasMenu true) FillConfig rebuilds the tree as driver → connection → "Reports" → host → report.
 * It saves expansion state before clearing the tree and restores it afterwards. FillScd switches
 * permanently to the SCD view (connection → report → client), where data changes only recolor
 * nodes. The selection lives in m_coll and is painted by hand, and SingleSelect reports the single
 * selected model item or an empty ModelBase. Bounds caches every node so drag feedback can
 * hit-test the cursor and pass the topmost node to ViewModelObserver.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WorkspaceAddin.IEC61850Addon.Data;
using WorkspaceAddin.IEC61850Addon.Model;
using WorkspaceAddin.IEC61850Addon.ViewControl;
using Timer = System.Windows.Forms.Timer;

namespace WorkspaceAddin.IEC61850Addon.Controls
{
    /// <summary>
    /// Node Tags hold model GUID strings, and Data.Data.Instance.GetItemByGuid maps a node back to
    /// its model item, so the tree itself holds no model objects.
    /// </summary>
    public class TreeViewDrag : TreeView
    {
        #region Delegates

        /// <summary>
        /// Raised with the model item when exactly one node is selected, and with a new ModelBase
        /// when the selection is empty, has several nodes, or the tree is refilled.
        /// </summary>
        public delegate void OnSingleSelect(ModelBase item);

        #endregion Delegates

        #region Private Fields

        /// <summary>
        /// Set by DragEnter; until then QueryFeedBack clears drag and refuses every drop.
        /// </summary>
        private bool DragMove;
        /// <summary>
        /// The selection passed to the last QueryFeedBack call whose cursor hit a node; DragLeave
        /// inserts this list at the node under the cursor.
        /// </summary>
        private ArrayList drag;
        /// <summary>
        /// Set by NodeMouseClick so that the MouseUp handler for the same right click returns once
        /// instead of replacing the node menu with the background menu.
        /// </summary>
        private bool revoke = false;
        /// <summary>
        /// Started after a successful rename to refill the tree once, 10 ms later; RefillTimer_Tick
        /// stops it after the refill.
        /// </summary>
        private Timer refillTimer = new Timer();

        #endregion Private Fields

        #region Public Fields

        public bool Editable;
        public bool editMode = false;
        /// <summary>
        /// Selected TreeNodes in selection order. The highlight is painted on each node's colors
        /// rather than taken from the control's single SelectedNode.
        /// </summary>
        public ArrayList m_coll = null;

        #endregion Public Fields

        #region Protected Fields

        /// <summary>
        /// m_firstNode is the anchor of a Shift range; OnBeforeSelect sets it on plain clicks and
        /// OnAfterSelect moves it to each Shift-clicked node.
        /// </summary>
        protected TreeNode m_lastNode = null;
        protected TreeNode m_firstNode = null;

        #endregion Protected Fields

        #region Public Events

        /// <summary>
        /// Subscribers get the resolved model item or an empty ModelBase, so a null check on the
        /// argument does not detect "no single selection".
        /// </summary>
        public event OnSingleSelect SingleSelect;
        #endregion Public Fields

        #region Private Methods

        /// <summary>
        /// Pre-order walk: a node is added before its descendants, whether expanded or not. For A
        /// with children B (child C) and D, the list becomes A, B, C, D.
        /// </summary>
        private void getChildNodes(List<TreeNode> nodes, TreeNode node)
        {
            if (node.Nodes.Count == 0)
            {
                nodes.Add(node);
            }
            else
            {
                nodes.Add(node);
                foreach (TreeNode childNode in node.Nodes)
                {
                    getChildNodes(nodes, childNode);
                }
            }
        }
        /// <summary>
        /// Flat pre-order list of every node in the tree, collapsed ones included; lookups by Tag,
        /// Text and editing state search this list.
        /// </summary>
        private List<TreeNode> giveMeAllNodes()
        {
            var nodes = new List<TreeNode>();
            foreach (TreeNode node in this.Nodes)
            {
                getChildNodes(nodes, node);
            }
            return nodes;
        }
        /// <summary>
        /// Takes the first node whose Tag equals the item's GUID. A connection and its "Reports"
        /// child share the same GUID, and the pre-order list puts the connection first, so the
        /// connection label is edited. Turning LabelEdit on is needed, because FillConfig and a
        /// successful rename switch it off.
        /// </summary>
        public void InvokeEdit(ModelBase mitem)
        {
            var editnode = giveMeAllNodes().FirstOrDefault(item =>item.Tag.ToString() == mitem.GUID);
            if (editnode != null)
            {
                this.LabelEdit = true;
                editnode.BeginEdit();
            }

        }
        /// <summary>
        /// Replaces the hit-test cache with the current node list; the node positions themselves
        /// are read later, when a hit test runs.
        /// </summary>
        private void ResetBounds()
        {
            Bounds = new List<TreeNode>();
            foreach (var treeNode in giveMeAllNodes())
            {
                Bounds.Add(treeNode);
            }
        }

        #endregion Private Methods

        #region Protected Methods

        /// <summary>
        /// True while any node, visible or not, has its label editor open; right clicks do not open
        /// menus during editing.
        /// </summary>
        private bool IsEditing()
        {
            return giveMeAllNodes().Any(item => item.IsEditing);
        }

        /// <summary>
        /// Cache of all nodes for drag hit-testing, refreshed by ResetBounds after fills, expand,
        /// collapse and SCD recoloring.
        /// </summary>
        private List<TreeNode> Bounds = new List<TreeNode>();

        /// <summary>
        /// AllowDrop is needed for DragEnter, DragLeave and DragDrop to be raised at all.
        /// </summary>
        public TreeViewDrag()
        {
            this.AllowDrop = true;
            m_coll = new ArrayList();
            this.NodeMouseHover += new TreeNodeMouseHoverEventHandler(TreeViewDrag_NodeMouseHover);
            this.MouseMove += new MouseEventHandler(TreeViewDrag_MouseMove);
            this.AfterCollapse += new TreeViewEventHandler(TreeViewDrag_AfterCollapse);
            this.AfterExpand += new TreeViewEventHandler(TreeViewDrag_AfterExpand);
            this.DragEnter += new DragEventHandler(TreeViewDrag_DragEnter);
            this.DragLeave += new EventHandler(TreeViewDrag_DragLeave);
            this.DragDrop += new DragEventHandler(TreeViewDrag_DragDrop);
            this.NodeMouseClick += new TreeNodeMouseClickEventHandler(TreeViewDrag_NodeMouseClick);
            this.KeyDown += new KeyEventHandler(TreeViewDrag_KeyDown);
            // On button up, after NodeMouseClick has shown a node's menu: Mono raises MouseDown first.
            this.MouseUp += new MouseEventHandler(TreeViewDrag_MouseDown);
            this.AfterLabelEdit += new NodeLabelEditEventHandler(TreeViewDrag_AfterLabelEdit);
            this.Validating += new System.ComponentModel.CancelEventHandler(TreeViewDrag_Validating);
            
            // Every change to the shared data reaches Instance_DataChanged, so the tree follows
            // edits made elsewhere.
            Data.Data.Instance.DataChanged += new Data.Data.OnDataChanged(Instance_DataChanged);
            // A second KeyDown handler; both run on every key press, Ctrl+A being handled by the
            // first and Delete/F2 by this one.
            this.KeyDown += new KeyEventHandler(TreeViewDrag_KeyDown1);
            refillTimer.Tick += new EventHandler(RefillTimer_Tick);
        }
        
        /// <summary>
        /// Configuration mode only. Delete removes the model item of every selected node and then
        /// rebuilds the tree once. F2 opens the editor on SelectedNode, whatever the other selected
        /// nodes are.
        /// </summary>
        void TreeViewDrag_KeyDown1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && HasMenu)
            {
                foreach (var node in this.m_coll)
                {
                    // A node whose lookup or Delete throws is skipped, so the remaining selected
                    // items are still deleted.
                    try
                    {
                        var item = Data.Data.Instance.GetItemByGuid(node as TreeNode);
                        item.Delete();
                    }
                    catch (Exception ex)
                    {

                    }
                   
                }
                // The deleted nodes are still in the tree until this rebuild, which also empties
                // m_coll.
                FillConfig();
            }
            if (e.KeyCode == Keys.F2 && HasMenu)
            {
                foreach (var node in this.m_coll)
                {
                    try
                    {
                        var item = Data.Data.Instance.GetItemByGuid(node as TreeNode);
                        this.editMode = true;
                        this.LabelEdit = true;
                        // The loop runs once per selected node, and BeginEdit is only started if
                        // the editor is not already open.
                        if (!this.SelectedNode.IsEditing)
                            this.SelectedNode.BeginEdit();
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
           

        }

        /// <summary>
        /// In configuration mode any change rebuilds the whole tree. In SCD mode a node whose text
        /// equals the item's VisibleName is grayed when the item is added to the configuration and
        /// set back to black when it is deleted.
        /// </summary>
        void Instance_DataChanged(ModelBase item, ChangeType type)
        {
            #region Online        function

            if (HasMenu)
            {
                FillConfig();
                if (type == ChangeType.Added)
                {
                    ConfigAdd(item);
                }
                if (type == ChangeType.Deleted)
                {
                    ConfigDelete(item);
                }
            }


            #endregion Online        function

            #region SCT        Online        Mix        function

            else
            {
                if (ChangeType.Added == type)
                {
                    // Matches by display text rather than GUID, and only the first node with that
                    // text is recolored.
                    if (giveMeAllNodes().Any(nitem => nitem.Text == item.VisibleName()))
                    {
                        giveMeAllNodes().First(nitem => nitem.Text == item.VisibleName()).ForeColor = System.Drawing.Color.Gray;
                        Invalidate();
                        // Recoloring happens without a refill, so the control and the hit-test
                        // cache are refreshed here.
                        UpdateBounds();
                        ResetBounds();
                    }
                }
                else if (ChangeType.Deleted == type)
                {
                    System.Diagnostics.Debug.Print("Received Deletion");
                    if (giveMeAllNodes().Any(nitem => nitem.Text == item.VisibleName()))
                    {
                        giveMeAllNodes().First(nitem => nitem.Text == item.VisibleName()).ForeColor = System.Drawing.Color.Black;
                        System.Diagnostics.Debug.Print("Received Deletion and applied");
                    }
                }

                Update();
            }

            #endregion SCT        Online        Mix        function
        }

        /// <summary>
        /// Refills the tree and then stops the timer, so each rename leads to exactly one refill.
        /// </summary>
        void RefillTimer_Tick(object sender, EventArgs e)
        {
            FillConfig();
            refillTimer.Stop();
        }

        void TreeViewDrag_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Diagnostics.Debug.Print("Validating");
        }

  
        /// <summary>
        /// Only Driver and Host labels can change. The label is refused if it is null, empty,
        /// "Edit", or equal to the identification of another ConfigData item with a different GUID.
        /// For example, renaming a driver to "D1" while another item has identification "D1"
        /// cancels the edit and reopens the editor. Host names are checked against these
        /// identifications too.
        /// </summary>
        void TreeViewDrag_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            var edit = Data.Data.Instance.GetItemByGuid(e.Node);
            if (edit is Driver)
            {
                if (e.Label == "Edit" || e.Label == string.Empty || Data.Data.Instance.ConfigData.Any(item => item.identification == e.Label && item.GUID != edit.GUID) || e.Label == null)
                {

                    System.Diagnostics.Debug.Print("Edit or Empty");
                    // For a driver the node falls back to the placeholder text "Edit", which the
                    // same check refuses, so a name must be typed before editing ends.
                    e.Node.Text = "Edit";
                    // Cancelled, or the refused label would be taken and Mono drop the new edit.
                    e.CancelEdit = true;
                    e.Node.BeginEdit();
                }
                else
                {
                    System.Diagnostics.Debug.Print("apply");
                    (edit as Driver).identification = e.Label;
                    // The node is dropped at once, and the full rebuild runs from a 10 ms timer
                    // tick after this event handler has returned.
                    Nodes.Remove(e.Node);
                    refillTimer = new Timer();
                    refillTimer.Interval = 10;
                    refillTimer.Tick += new EventHandler(RefillTimer_Tick);
                    refillTimer.Start();
                    // Editing stays off until F2 or InvokeEdit switches it on again.
                    this.LabelEdit = false;
                    System.Diagnostics.Debug.Print("end apply");
                }
            }

            else if (edit is Host)
            {
                if (e.Label == "Edit" || e.Label == string.Empty || Data.Data.Instance.ConfigData.Any(item => item.identification == e.Label && item.GUID != edit.GUID) || e.Label == null)
                {

                    System.Diagnostics.Debug.Print("Edit or Empty");
                    e.CancelEdit = true;
                    e.Node.BeginEdit();
                }
                else
                {
                    System.Diagnostics.Debug.Print("apply");
                    (edit as Host).HostName = e.Label;
                    Nodes.Remove(e.Node);
                    refillTimer = new Timer();
                    refillTimer.Interval = 10;
                    refillTimer.Tick += new EventHandler(RefillTimer_Tick);
                    refillTimer.Start();
                    this.LabelEdit = false;
                }
            }
            else
            {

                // Any other item type keeps its label.
                e.CancelEdit = true;

                System.Diagnostics.Debug.Print("cancel");
            }
        }

        /// <summary>
        /// Ctrl+A selects every node, collapsed descendants included, and paints them all.
        /// </summary>
        void TreeViewDrag_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Control && e.KeyCode == Keys.A)
            {
                removePaintFromNodes();
                m_coll.Clear();
                m_coll.AddRange(giveMeAllNodes());
                paintSelectedNodes();
            }
            
        }

        /// <summary>
        /// Attached to MouseUp. A right click that NodeMouseClick has not claimed, while no label
        /// is being edited, clears the selection and shows the menu built without an item, for the
        /// tree as a whole.
        /// </summary>
        void TreeViewDrag_MouseDown(object sender, MouseEventArgs e)
        {
            if (!HasMenu)
                return;
            if (revoke)
            {
                revoke = false;
                return;
            }
            if (e.Button == MouseButtons.Right && !IsEditing())
            {


                removePaintFromNodes();
                m_coll = new ArrayList();
                paintSelectedNodes();

                var menu = new SmartContextMenu(this);
                menu.Show(Cursor.Position);
                System.Diagnostics.Debug.Print("mouseDown");
            }
        }

        /// <summary>
        /// Right-clicking a node makes it the only selected node and shows a menu built for its
        /// model item. The revoke flag stops the MouseUp handler from opening the background menu
        /// over it.
        /// </summary>
        void TreeViewDrag_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (!HasMenu)
                return;
            if (e.Button == MouseButtons.Right && !IsEditing())
            {
                System.Diagnostics.Debug.Print("nodeMouseClick");
                revoke = true;
                this.SelectedNode = e.Node;

                removePaintFromNodes();
                m_coll = new ArrayList();
                m_coll.Add(e.Node);
                paintSelectedNodes();
                var item = Data.Data.Instance.GetItemByGuid(e.Node);
                var menu = new SmartContextMenu(item, this);
                menu.Show(Cursor.Position);
            }
        }

        #region Persistence fill/apply

        /// <summary>
        /// Starts true (configuration view); FillScd is the only place that sets it, to false.
        /// </summary>
        private bool HasMenu = true;

        /// <summary>
        /// Fills the type of control with it's data to dictionary
        /// </summary>
        private void FillExpansionDict()
        {
            // Keys combine Tag and Text, so a connection (GUID "g") and its "Reports" child give
            // "g<name>" and "gReports". Each key must be unique, because ToDictionary throws
            // ArgumentException on a repeated key.
            NodeIsExpanded = giveMeAllNodes().
                ToDictionary(item => item.Tag.ToString() + item.Text, item => item.IsExpanded);
        }


        /// <summary>
        /// Applys the node type from the dictionary to the current control
        /// </summary>
        private void ApplyExpansionDict()
        {
            // A saved key with no matching node makes First throw; the catch skips that key. New
            // nodes without a saved key keep their default state.
            var nodeList = giveMeAllNodes();
            foreach (var kvp in NodeIsExpanded)
            {
                try
                {
                    var treeNode = nodeList.First(item => item.Tag.ToString() + item.Text == kvp.Key);

                    if (treeNode != null && kvp.Value)
                    {
                        treeNode.Expand();
                    }
                    else if (treeNode != null && !kvp.Value)
                    {
                        treeNode.Collapse();
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        #endregion Persistence fill/apply

        #region Droparea

        /// <summary>
        /// Only logs; the insertion itself happens in TreeViewDrag_DragLeave.
        /// </summary>
        public void TreeViewDrag_DragDrop(object sender, DragEventArgs e)
        {
            System.Diagnostics.Debug.Print("Dropped");
        }

        /// <summary>
        /// Repeats the hit test with the stored selection. If QueryFeedBack accepts it and the
        /// cursor is over a node, ViewModelObserver.InsertData receives the selection and the
        /// target.
        /// </summary>
        void TreeViewDrag_DragLeave(object sender, EventArgs e)
        {
            System.Diagnostics.Debug.Print("Leave");

            if (this.QueryFeedBack(drag))
            {
                var point = this.PointToClient(Cursor.Position);
                // 1×1 rectangle at the cursor in client coordinates, intersected with each cached
                // node's bounds.
                var rect = new System.Drawing.Rectangle(new System.Drawing.Point(point.X, point.Y), new System.Drawing.Size(1, 1));

                foreach (var item in Bounds)
                {
                    System.Diagnostics.Debug.Print(item.Text + " " + item.Bounds.X.ToString() + " " + item.Bounds.Y.ToString());
                }
                if (Bounds.Any(item => item.Bounds.IntersectsWith(rect)))
                {
                    var nodesAtCursor = Bounds.Where(item => item.Bounds.IntersectsWith(rect)).ToList();


                    // With several hits the node of lowest Level wins; hits at levels 2 and 1 give
                    // the level-1 node.
                    TreeNode target = nodesAtCursor[0];
                    if (nodesAtCursor.Count != 1)
                    {
                        target = nodesAtCursor.First(item => item.Level == nodesAtCursor.Min(nitem => nitem.Level));
                    }

                    ViewModelObserver.InsertData(drag, target);
                }
            }
        }

        /// <summary>
        /// Only records that a drag has entered; QueryFeedBack checks this flag before validating.
        /// </summary>
        void TreeViewDrag_DragEnter(object sender, DragEventArgs e)
        {
            System.Diagnostics.Debug.Print("Enter");
            this.DragMove = true;
        }

        #endregion Droparea

        #region Cache Invalidator

        /// <summary>
        /// Expanding or collapsing moves nodes, so the hit-test list is rebuilt.
        /// </summary>
        void TreeViewDrag_AfterExpand(object sender, TreeViewEventArgs e)
        {
            ResetBounds();
        }

        void TreeViewDrag_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            ResetBounds();
        }

        #endregion Cache Invalidator

        #region ItemBackend

        /// <summary>
        /// Order matters: expansion state is saved before Nodes.Clear and applied after all nodes
        /// exist. The selection is reset and SingleSelect is told that nothing is selected, then
        /// the node cache is refreshed. Drivers and connections without the Edit context item are
        /// grayed.
        /// </summary>
        public void FillConfig()
        {
            this.LabelEdit = false;
            FillExpansionDict();
            this.Nodes.Clear();
            m_coll = new ArrayList();
            if (SingleSelect != null)
            {
                SingleSelect(new ModelBase());
            }
            foreach (var driver in Data.Data.Instance.ConfigData)
            {
                TreeNode drive = new TreeNode();
                drive.Text = driver.VisibleName();
                drive.Tag = driver.GUID;
                if (!driver.GetContextItems().Contains(ContextItems.Edit))
                {
                    drive.ForeColor = System.Drawing.Color.Gray;
                }
                foreach (var conn in driver.Connections())
                {
                    TreeNode connect = new TreeNode();
                    connect.Tag = conn.GUID;
                    connect.Text = conn.VisibleName();
                    drive.Nodes.Add(connect);
                    // The "Reports" group node reuses the connection GUID as its Tag, so
                    // GetItemByGuid resolves it to the connection.
                    TreeNode reportstock = new TreeNode();
                    reportstock.Tag = conn.GUID;
                    reportstock.Text = "Reports";
                    connect.Nodes.Add(reportstock);
                    if (!conn.GetContextItems().Contains(ContextItems.Edit))
                    {
                        connect.ForeColor = System.Drawing.Color.Gray;
                    }
                    foreach (var host in conn.GetHostList())
                    {
                        TreeNode newHost = new TreeNode();
                        newHost.Tag = host.GUID;
                        newHost.Text = host.VisibleName();
                        reportstock.Nodes.Add(newHost);
                        foreach (var item in host.GetReports())
                        {
                            TreeNode newreport = new TreeNode();
                            newreport.Tag = item.GUID;
                            newreport.Text = item.GetReportName();
                            newHost.Nodes.Add(newreport);
                        }
                    }
                }

                this.Nodes.Add(drive);
            }
            ApplyExpansionDict();
            this.Update();
            this.UpdateBounds();
            ResetBounds();
        }

        /// <summary>
        /// Runs after FillConfig has already rebuilt the tree, so it only forces a repaint.
        /// </summary>
        public void ConfigAdd(ModelBase mitem)
        {
            if (this.HasMenu)
            {
                this.Update();
            }
        }

        public void ConfigDelete(ModelBase mitem)
        {
            this.Update();
        }

        #endregion ItemBackend

        #region Script        Mode

        /// <summary>
        /// Switches permanently to the SCD view, with connection → report → client nodes. Client
        /// nodes get no Tag. A report is grayed when any FlatConfig value has a VisibleName equal
        /// to the report name, the same test paintSelectedNodes and removePaintFromNodes use to
        /// keep it gray.
        /// </summary>
        public void FillScd()
        {
            HasMenu = false;
            this.Nodes.Clear();
            m_coll = new ArrayList();
            foreach (var connection in Data.Data.Instance.ScdData.Connections())
            {
                TreeNode drive = new TreeNode();
                drive.Tag = connection.GUID;
                drive.Text = connection.VisibleName();
                foreach (var report in connection.GetReports())
                {
                    TreeNode newreport = new TreeNode();
                    newreport.Tag = report.GUID;
                    newreport.Text = report.GetReportName();
                    foreach (var client in report.clients)
                    {
                        TreeNode newclient = new TreeNode();
                        newclient.Text = client.iedName;
                        newreport.Nodes.Add(newclient);
                    }
                    if (Data.Data.Instance.FlatConfig.Any(item => item.Value.VisibleName() == report.GetReportName()))
                    {
                        newreport.ForeColor = System.Drawing.Color.Gray;

                    }
                    drive.Nodes.Add(newreport);
                }

                this.Nodes.Add(drive);
                Update();
            }
        }

        /// <summary>
        /// Returns false and clears drag unless DragEnter has happened. Otherwise it hit-tests the
        /// cursor against the cached nodes, remembers the selection for DragLeave only on a hit,
        /// and lets ViewModelObserver.ValidateDrop decide for the topmost hit node.
        /// </summary>
        public bool QueryFeedBack(ArrayList selectedNodes)
        {
            if (!this.DragMove)
            {
                drag = null;
                return false;
            }
           
                var point = this.PointToClient(Cursor.Position);
                var rect = new System.Drawing.Rectangle(new System.Drawing.Point(point.X, point.Y), new System.Drawing.Size(1, 1));
                System.Diagnostics.Debug.Print(rect.X.ToString() + " " + rect.Y.ToString());
                foreach (var item in Bounds)
                {
                    System.Diagnostics.Debug.Print(item.Text + " " + item.Bounds.X.ToString() + " " + item.Bounds.Y.ToString());
                }
                if (Bounds.Any(item => item.Bounds.IntersectsWith(rect)))
                {

                    this.drag = selectedNodes;
                    var nodesAtCursor =  Bounds.Where(item => item.Bounds.IntersectsWith(rect)).ToList();
                        

                        // Same rule as in DragLeave: with several hits the node with the smallest
                        // Level is the target.
                        TreeNode target = nodesAtCursor[0];
                    if (nodesAtCursor.Count != 1)
                    {
                        target = nodesAtCursor.First(item => item.Level == nodesAtCursor.Min(nitem => nitem.Level));
                    }

                    return ViewModelObserver.ValidateDrop(selectedNodes, target);
                }
            
            
            return false;
        }

        #endregion Script        Mode

        void TreeViewDrag_MouseMove(object sender, MouseEventArgs e)
        {
        }

        void TreeViewDrag_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
        }

        /// <summary>
        /// ModifierKeys must equal Control exactly, so Ctrl+Shift counts as neither. Ctrl-clicking
        /// an already selected node cancels the native selection and removes it from m_coll. All
        /// paint is cleared first, so the removed node gets its normal colors back.
        /// </summary>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            bool bControl = (ModifierKeys == Keys.Control);
            bool bShift = (ModifierKeys == Keys.Shift);

            // Unselect one Node
            if (bControl && m_coll.Contains(e.Node))
            {
                e.Cancel = true;
                removePaintFromNodes();
                m_coll.Remove(e.Node);
                paintSelectedNodes();
                return;
            }

            m_lastNode = e.Node;
            // A Shift-click without an anchor yet makes its own node the anchor.
            if (!bShift || m_firstNode == null)
                m_firstNode = e.Node;
        }

         /// <summary>
         /// Expansion state per "Tag + Text" key, written by FillExpansionDict and read by
         /// ApplyExpansionDict around each refill.
         /// </summary>
         private Dictionary<string, bool> NodeIsExpanded = new Dictionary<string, bool>();

        /// <summary>
        /// Ctrl toggles the node, Shift adds a range from the anchor, and a plain click replaces
        /// the selection. SingleSelect then gets the single model item or an empty ModelBase.
        /// </summary>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);

            bool bControl = (ModifierKeys == Keys.Control);
            bool bShift = (ModifierKeys == Keys.Shift);

            // Paint Nodes
            if (bControl == true)
            {
                if (!m_coll.Contains(e.Node))
                    m_coll.Add(e.Node);
                else
                {
                    // Paint is removed while the node is still in m_coll, so its colors are reset
                    // before it leaves the list.
                    removePaintFromNodes();
                    m_coll.Remove(e.Node);
                }

                paintSelectedNodes();
            }
            else if (bShift == true)
            {
                Queue toAdd = new Queue();
                TreeNode topNode = m_firstNode;
                TreeNode bottomNode = e.Node;
                // Tests both directions and swaps so that topNode is the ancestor. For example,
                // anchor = driver and click = a host under it gives host, "Reports", connection
                // and driver; the loop stops at topNode.Parent, so topNode is included.
                bool isChild = isParent(m_firstNode, e.Node);
                if (!isChild)
                {
                    isChild = isParent(bottomNode, topNode);

                    if (isChild)
                    {
                        // swap
                        TreeNode temp = topNode;
                        topNode = bottomNode;
                        bottomNode = temp;
                    }
                }

                if (isChild)
                {
                    for (TreeNode tvn = bottomNode; tvn != topNode.Parent; tvn = tvn.Parent)
                    {
                        if (!m_coll.Contains(tvn))
                            toAdd.Enqueue(tvn);
                    }
                }
                else if ((topNode.Parent == null && bottomNode.Parent == null) ||
                         ((topNode.Parent != null) && (topNode.Parent.Nodes.Contains(bottomNode))))
                {
                    // same parent
                    int topIndex = topNode.Index;
                    int bottomIndex = bottomNode.Index;
                    if (bottomIndex < topIndex)
                    {
                        TreeNode temp = topNode;
                        topNode = bottomNode;
                        bottomNode = temp;
                        topIndex = topNode.Index;
                        bottomIndex = bottomNode.Index;
                    }

                    TreeNode temp2 = topNode;
                    for (; topIndex <= bottomIndex; topIndex++)
                    {
                        if (!m_coll.Contains(temp2))
                            toAdd.Enqueue(temp2);
                        temp2 = temp2.NextNode;
                    }
                }
                else
                {
                    // Unrelated nodes in different branches: only the two end nodes are added.
                    if (!m_coll.Contains(topNode))
                        toAdd.Enqueue(topNode);
                    if (!m_coll.Contains(bottomNode))
                        toAdd.Enqueue(bottomNode);
                }

                m_coll.AddRange(toAdd);
                paintSelectedNodes();
                // The anchor moves to the clicked node, so the next Shift click extends from here.
                m_firstNode = e.Node;
            }
            else
            {
                if (m_coll != null && m_coll.Count > 0)
                {
                    removePaintFromNodes();
                    m_coll.Clear();
                }
                // The plain-click node is not painted here; the TreeView's own selection highlight
                // marks it.
                m_coll.Add(e.Node);
            }

            // Exactly one node resolves to its model item through its Tag; zero or several nodes
            // send an empty ModelBase.
            if (m_coll.Count == 1 )
            {
               
                if (SingleSelect != null)
                    SingleSelect(Data.Data.Instance.GetItemByGuid(m_coll[0] as TreeNode));
            }
            else
            {
                if (SingleSelect != null)
                    SingleSelect(new ModelBase());
            }
                
        }

        /// <summary>
        /// Walks up from childNode and compares each ancestor to parentNode, childNode itself
        /// included, so isParent(A, A) is true.
        /// </summary>
        protected bool isParent(TreeNode parentNode, TreeNode childNode)
        {
            TreeNode tempParent = null;
            tempParent = childNode;
            bool ret = false;
            while ((!ret) && (tempParent != null))
            {
                ret = (tempParent == parentNode);
                tempParent = tempParent.Parent;
            }
            return ret;
        }

        /// <summary>
        /// Configuration mode uses the system highlight colors. SCD mode changes only the
        /// background and keeps report names present in FlatConfig gray.
        /// </summary>
        protected void paintSelectedNodes()
        {
            foreach (TreeNode tn in m_coll)
            {
                tn.BackColor = SystemColors.Highlight;
                if (HasMenu)
                {
                    tn.ForeColor = SystemColors.HighlightText;
                }
                else
                {
                    if (Data.Data.Instance.FlatConfig.Any(item => item.Value.VisibleName() == tn.Text))
                    {
                        tn.ForeColor = System.Drawing.Color.Gray;

                    }
                }
            }
        }

        /// <summary>
        /// Restores the control's own colors, read through the first selected node, which therefore
        /// has to still be attached to a tree. An empty selection returns at once. In SCD mode
        /// configured report names are grayed again instead of reset.
        /// </summary>
        protected void removePaintFromNodes()
        {
            if (m_coll.Count == 0) return;
            var first = ((TreeNode)m_coll[0]);
            System.Drawing.Color BackColor = first.TreeView.BackColor;
            System.Drawing.Color ForeColor = first.TreeView.ForeColor;
            foreach (TreeNode tn in m_coll)
            {
                tn.BackColor = BackColor;
                if (HasMenu)
                {
                    tn.ForeColor = ForeColor;
                }
                else
                {
                    if (Data.Data.Instance.FlatConfig.Any(item => item.Value.VisibleName() == tn.Text))
                    {
                        tn.ForeColor = System.Drawing.Color.Gray;

                    }
                }
            }
        }
        #endregion Protected Methods
    }
}
