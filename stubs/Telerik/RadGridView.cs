// Stand-in for the grid control of a commercial WinForms suite, which can't be had here. It holds
// only the types and members the SSD import's screen list uses, built on a WinForms DataGridView:
// it binds its DataSource, hides and titles columns, selects whole rows and raises SelectionChanged
// and DataBindingComplete. Theme and look properties are kept but change nothing.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public delegate void GridViewBindingCompleteEventHandler(object sender, GridViewBindingCompleteEventArgs e);

    public class GridViewBindingCompleteEventArgs : System.EventArgs
    {
        public GridViewBindingCompleteEventArgs(ListChangedType listChangedType) { ListChangedType = listChangedType; }
        public ListChangedType ListChangedType { get; private set; }
    }

    public enum GridViewAutoSizeColumnsMode
    {
        None,
        Fill
    }

    public class RadGridView : DataGridView
    {
        public RadGridView()
        {
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            AllowUserToAddRows = false;
            MasterTemplate = new GridViewTemplate(this);
            RootElement = new RadElement();
        }

        public GridViewTemplate MasterTemplate { get; private set; }
        public RadElement RootElement { get; private set; }
        public string ThemeName { get; set; }
        public bool HideSelection { get; set; }

        public bool AutoSizeRows
        {
            get { return AutoSizeRowsMode == DataGridViewAutoSizeRowsMode.AllCells; }
            set { AutoSizeRowsMode = value ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None; }
        }

        public new List<GridViewRowInfo> Rows
        {
            get { return base.Rows.Cast<DataGridViewRow>().Select(r => new GridViewRowInfo(r)).ToList(); }
        }

        public new List<GridViewRowInfo> SelectedRows
        {
            get { return base.SelectedRows.Cast<DataGridViewRow>().Select(r => new GridViewRowInfo(r)).ToList(); }
        }

        public new GridViewDataColumnCollection Columns
        {
            get { return new GridViewDataColumnCollection(base.Columns.Cast<DataGridViewColumn>().Select(c => new GridViewDataColumn(c)).ToList()); }
        }

        public new event GridViewBindingCompleteEventHandler DataBindingComplete;

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            if (DataBindingComplete != null)
            {
                DataBindingComplete(this, new GridViewBindingCompleteEventArgs(e.ListChangedType));
            }
        }
    }

    /// <summary>The grid's column settings.</summary>
    public class GridViewTemplate : ISupportInitialize
    {
        private readonly RadGridView grid;

        internal GridViewTemplate(RadGridView grid) { this.grid = grid; }

        public bool EnableFiltering { get; set; }

        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return grid.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill ? GridViewAutoSizeColumnsMode.Fill : GridViewAutoSizeColumnsMode.None; }
            set { grid.AutoSizeColumnsMode = value == GridViewAutoSizeColumnsMode.Fill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The grid's look: accessibility texts and bounds, kept only.</summary>
    public class RadElement
    {
        public string AccessibleDescription { get; set; }
        public string AccessibleName { get; set; }
        public Rectangle ControlBounds { get; set; }
    }

    /// <summary>A row of the grid: its cells by column name, and whether it is current or selected.</summary>
    public class GridViewRowInfo
    {
        private readonly DataGridViewRow row;

        internal GridViewRowInfo(DataGridViewRow row) { this.row = row; }

        public DataGridViewCellCollection Cells { get { return row.Cells; } }

        public bool IsSelected
        {
            get { return row.Selected; }
            set { row.Selected = value; }
        }

        /// <summary>The current row holds the grid's current cell; a row no longer current leaves none.</summary>
        public bool IsCurrent
        {
            get { return row.DataGridView.CurrentRow == row; }
            set
            {
                DataGridViewCell cell = row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (value && cell != null)
                {
                    row.DataGridView.CurrentCell = cell;
                }
                else if (!value && IsCurrent)
                {
                    row.DataGridView.CurrentCell = null;
                }
            }
        }
    }

    /// <summary>A bound column: its property name, title and visibility.</summary>
    public class GridViewDataColumn
    {
        private readonly DataGridViewColumn column;

        internal GridViewDataColumn(DataGridViewColumn column) { this.column = column; }

        public string Name { get { return column.Name; } }

        public string HeaderText
        {
            get { return column.HeaderText; }
            set { column.HeaderText = value; }
        }

        public bool IsVisible
        {
            get { return column.Visible; }
            set { column.Visible = value; }
        }
    }

    public class GridViewDataColumnCollection : ReadOnlyCollection<GridViewDataColumn>
    {
        internal GridViewDataColumnCollection(IList<GridViewDataColumn> columns) : base(columns) { }
    }

    /// <summary>A link button; the add-in names it only.</summary>
    public class RadHyperlinkButton : LinkLabel
    {
    }
}

namespace Telerik.WinControls.Themes
{
    /// <summary>The theme component the form places; it changes nothing here.</summary>
    public class Office2007SilverTheme : System.ComponentModel.Component
    {
    }
}
