// DevExpress stand-in (see README): the data grid of the forms on the Windows Forms DataGridView.
// A GridControl shows the rows of its DataSource (a list, or a list source such as a DataTable) in
// the visible columns of its MainView, each column reading its FieldName from the row object; the
// GridView answers for the focused and selected rows. Written from the program's own calls; nothing
// here comes from DevExpress.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// The grid. Its rows are filled unbound from the data source (each row's Tag is its row
    /// object), so a row handle is the row's index in the grid. BeginUpdate/EndUpdate hold the
    /// refill until the last EndUpdate.
    /// </summary>
    public class GridControl : DataGridView
    {
        internal const int InvalidRowHandle = int.MinValue;

        private BaseView mainView;
        private object dataSource;
        private int updateCount;

        public GridControl()
        {
            LevelTree = new GridLevelNode();
            RepositoryItems = new List<RepositoryItem>();
            ViewCollection = new List<BaseView>();
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            BackgroundColor = SystemColors.Window;
        }

        /// <summary>
        /// Detail levels of the grid; the forms' grids show one level, so the nodes are only kept.
        /// </summary>
        public GridLevelNode LevelTree { get; private set; }

        public List<RepositoryItem> RepositoryItems { get; private set; }

        /// <summary>
        /// The views the designer made for this grid; the grid shows MainView.
        /// </summary>
        public List<BaseView> ViewCollection { get; private set; }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null && value.GridControl != this)
                    value.GridControl = this;
                RefreshGrid();
            }
        }

        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                RefreshGrid();
            }
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount > 0)
                return;
            RefreshGrid();
        }

        /// <summary>
        /// The rows of the data source (the list a DataTable or other list source gives), or null.
        /// </summary>
        internal IList DataList
        {
            get { return dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList; }
        }

        /// <summary>
        /// Builds the columns from the main view's visible columns (by VisibleIndex) and fills one
        /// row per row object. Columns share the width in proportion to their Width, except fixed
        /// ones; a column with an image combo box shows the item's image.
        /// </summary>
        internal void RefreshGrid()
        {
            GridView view = mainView as GridView;
            if (updateCount > 0 || (view != null && view.IsInInit))
                return;

            Rows.Clear();
            Columns.Clear();
            if (view == null)
                return;

            BorderStyle = view.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
            ReadOnly = !view.OptionsBehavior.Editable;
            RowHeadersVisible = view.OptionsView.ShowIndicator;

            IList list = DataList;
            PropertyDescriptorCollection fields = list != null ? ListBindingHelper.GetListItemProperties(list) : null;

            foreach (GridColumn gc in view.Columns.Where(c => c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex))
            {
                RepositoryItemImageComboBox imageCombo = gc.ColumnEdit as RepositoryItemImageComboBox;
                DataGridViewColumn col = imageCombo != null ? (DataGridViewColumn)new DataGridViewImageColumn() : new DataGridViewTextBoxColumn();
                col.Tag = gc;
                col.Name = gc.Name;
                col.HeaderText = gc.Caption;
                col.MinimumWidth = Math.Max(2, gc.MinWidth);
                col.FillWeight = Math.Max(1, gc.Width);
                col.ReadOnly = ReadOnly;
                col.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)gc.AppearanceCell.Align(ContentAlignment.MiddleLeft);
                if (gc.OptionsColumn.FixedWidth || gc.MaxWidth > 0)
                {
                    // The DataGridView has no upper bound for shared widths: a column with a maximum
                    // keeps its width.
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.Resizable = DataGridViewTriState.False;
                    col.Width = gc.MaxWidth > 0 ? Math.Min(gc.Width, gc.MaxWidth) : gc.Width;
                }
                if (imageCombo != null)
                {
                    col.DefaultCellStyle.NullValue = null;
                    if (imageCombo.GlyphAlignment == HorzAlignment.Center)
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                PropertyDescriptor field = fields != null && !string.IsNullOrEmpty(gc.FieldName) ? fields.Find(gc.FieldName, false) : null;
                if (field != null && (field.PropertyType == typeof(DateTime) || field.PropertyType == typeof(DateTime?)))
                    col.DefaultCellStyle.Format = "d";
                Columns.Add(col);
            }

            if (list == null)
                return;
            foreach (object item in list)
            {
                DataGridViewRow row = Rows[Rows.Add()];
                row.Tag = item;
                FillRow(row);
            }
            if (Rows.Count > 0 && Columns.Count > 0)
                CurrentCell = Rows[0].Cells[0];
        }

        internal void FillRow(DataGridViewRow row)
        {
            foreach (DataGridViewColumn col in Columns)
                row.Cells[col.Index].Value = GetFieldValue(row.Tag, ((GridColumn)col.Tag).FieldName);
        }

        internal static object GetFieldValue(object item, string fieldName)
        {
            if (item == null || string.IsNullOrEmpty(fieldName))
                return null;
            PropertyDescriptor field = TypeDescriptor.GetProperties(item).Find(fieldName, false);
            return field != null ? field.GetValue(item) : null;
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            GridColumn gc = e.ColumnIndex >= 0 ? Columns[e.ColumnIndex].Tag as GridColumn : null;
            RepositoryItemImageComboBox imageCombo = gc != null ? gc.ColumnEdit as RepositoryItemImageComboBox : null;
            if (imageCombo != null)
            {
                e.Value = imageCombo.GetImage(e.Value);
                e.FormattingApplied = true;
            }
            base.OnCellFormatting(e);
        }

        /// <summary>
        /// A right click focuses the row under the mouse, so that a context menu acts on it.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                HitTestInfo hit = HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0 && hit.ColumnIndex >= 0)
                    CurrentCell = Rows[hit.RowIndex].Cells[hit.ColumnIndex];
            }
            base.OnMouseDown(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            GridView view = mainView as GridView;
            if (view != null)
                view.RaiseDoubleClick(e);
        }
    }

    /// <summary>
    /// A detail level of a grid (by the relation that leads to it).
    /// </summary>
    public class GridLevelNode
    {
        public GridLevelNode()
        {
            Nodes = new List<GridLevelNode>();
        }

        public string RelationName { get; set; }

        public List<GridLevelNode> Nodes { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// A way of showing a grid's data. A change to a view refreshes its grid when it is the grid's
    /// MainView (once at EndInit while the designer writes it).
    /// </summary>
    public abstract class BaseView : SettingsObject
    {
        private GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                gridControl = value;
                Changed();
            }
        }

        internal bool IsInInit
        {
            get { return IsInitializing; }
        }

        internal void OnSettingChanged()
        {
            Changed();
        }

        protected override void OnChanged()
        {
            if (gridControl != null && gridControl.MainView == this)
                gridControl.RefreshGrid();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// The table view: columns, options, and the rows by handle (the row's index in the grid).
    /// </summary>
    public class GridView : BaseView
    {
        private BorderStyles borderStyle;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            OptionsBehavior = new GridOptionsBehavior(this);
            OptionsView = new GridOptionsView(this);
        }

        public GridColumnCollection Columns { get; private set; }

        public GridOptionsBehavior OptionsBehavior { get; private set; }

        public GridOptionsView OptionsView { get; private set; }

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                OnSettingChanged();
            }
        }

        /// <summary>
        /// Images for column headers; the forms' columns have none, their pins come from the
        /// column's image combo box.
        /// </summary>
        public ImageCollection Images { get; set; }

        /// <summary>
        /// Raised when the grid is double-clicked (sender is the view).
        /// </summary>
        public event EventHandler DoubleClick;

        public int SelectedRowsCount
        {
            get { return GridControl != null ? GridControl.SelectedRows.Count : 0; }
        }

        public int FocusedRowHandle
        {
            get { return GridControl != null && GridControl.CurrentRow != null ? GridControl.CurrentRow.Index : GridControl.InvalidRowHandle; }
        }

        /// <summary>
        /// The row object at the handle, or null for a handle that is no row.
        /// </summary>
        public object GetRow(int rowHandle)
        {
            if (GridControl == null || rowHandle < 0 || rowHandle >= GridControl.Rows.Count)
                return null;
            return GridControl.Rows[rowHandle].Tag;
        }

        public object GetFocusedRow()
        {
            return GetRow(FocusedRowHandle);
        }

        /// <summary>
        /// Removes the selected rows from the data source and from the grid. A data source that
        /// cannot lose items (fixed or read-only, or none) keeps its rows.
        /// </summary>
        public void DeleteSelectedRows()
        {
            IList list = GridControl != null ? GridControl.DataList : null;
            if (list == null || list.IsReadOnly || list.IsFixedSize)
                return;
            foreach (DataGridViewRow row in GridControl.SelectedRows.Cast<DataGridViewRow>().OrderByDescending(r => r.Index).ToList())
            {
                list.Remove(row.Tag);
                GridControl.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Shows the row object's current values again.
        /// </summary>
        public void RefreshRow(int rowHandle)
        {
            if (GetRow(rowHandle) == null)
                return;
            GridControl.FillRow(GridControl.Rows[rowHandle]);
            GridControl.InvalidateRow(rowHandle);
        }

        internal void RaiseDoubleClick(EventArgs e)
        {
            if (DoubleClick != null)
                DoubleClick(this, e);
        }
    }

    public class GridOptionsBehavior
    {
        private readonly GridView view;
        private bool editable = true;

        internal GridOptionsBehavior(GridView view)
        {
            this.view = view;
        }

        /// <summary>
        /// The stand-in's grid has no new-item row: rows come only from the data source.
        /// </summary>
        public DefaultBoolean AllowAddRows { get; set; }

        /// <summary>
        /// The stand-in's grid offers no delete key or button; DeleteSelectedRows is the program's.
        /// </summary>
        public DefaultBoolean AllowDeleteRows { get; set; }

        public bool Editable
        {
            get { return editable; }
            set
            {
                editable = value;
                view.OnSettingChanged();
            }
        }
    }

    public class GridOptionsView
    {
        private readonly GridView view;
        private bool showIndicator = true;

        internal GridOptionsView(GridView view)
        {
            this.view = view;
        }

        /// <summary>
        /// The row header column at the left.
        /// </summary>
        public bool ShowIndicator
        {
            get { return showIndicator; }
            set
            {
                showIndicator = value;
                view.OnSettingChanged();
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    /// <summary>
    /// A card view of the grid's data; the forms keep it in ViewCollection but show the GridView.
    /// </summary>
    public class LayoutView : BaseView
    {
        private LayoutViewCard templateCard;

        public LayoutViewCard TemplateCard
        {
            get { return templateCard; }
            set
            {
                templateCard = value;
                if (value != null)
                    value.View = this;
                OnSettingChanged();
            }
        }
    }

    /// <summary>
    /// The card pattern of a LayoutView; a change refreshes its view.
    /// </summary>
    public class LayoutViewCard : SettingsObject
    {
        private GroupElementLocation expandButtonLocation;

        internal LayoutView View;

        public string Name { get; set; }

        public GroupElementLocation ExpandButtonLocation
        {
            get { return expandButtonLocation; }
            set
            {
                expandButtonLocation = value;
                Changed();
            }
        }

        protected override void OnChanged()
        {
            if (View != null)
                View.OnSettingChanged();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// The columns of a GridView; adding one refreshes the view.
    /// </summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
                Add(column);
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = view;
            view.OnSettingChanged();
        }
    }

    /// <summary>
    /// A column: the row objects' FieldName under Caption. It is shown when VisibleIndex is 0 or
    /// more (Visible true gives it the last place, false takes it away). A change refreshes its view.
    /// </summary>
    public class GridColumn
    {
        private string caption = "";
        private string fieldName = "";
        private int visibleIndex = -1;
        private int width = 75;
        private int minWidth = 20;
        private int maxWidth;
        private RepositoryItem columnEdit;

        internal GridView View;

        public GridColumn()
        {
            AppearanceCell = new AppearanceObject();
            AppearanceCell.Changed += delegate { Changed(); };
            OptionsColumn = new OptionsColumn(this);
        }

        public string Name { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Changed(); }
        }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; Changed(); }
        }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible)
                    return;
                visibleIndex = !value ? -1 : View == null ? 0 : View.Columns.Count(c => c.visibleIndex >= 0);
                Changed();
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; Changed(); }
        }

        public int Width
        {
            get { return width; }
            set { width = value; Changed(); }
        }

        public int MinWidth
        {
            get { return minWidth; }
            set { minWidth = value; Changed(); }
        }

        public int MaxWidth
        {
            get { return maxWidth; }
            set { maxWidth = value; Changed(); }
        }

        /// <summary>
        /// The editor the column shows its values with (an image combo box shows images).
        /// </summary>
        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set { columnEdit = value; Changed(); }
        }

        /// <summary>
        /// Where a header image would sit; the forms' column headers have none.
        /// </summary>
        public StringAlignment ImageAlignment { get; set; }

        public AppearanceObject AppearanceCell { get; private set; }

        public OptionsColumn OptionsColumn { get; private set; }

        internal void Changed()
        {
            if (View != null)
                View.OnSettingChanged();
        }
    }

    public class OptionsColumn
    {
        private readonly GridColumn column;
        private bool fixedWidth;

        internal OptionsColumn(GridColumn column)
        {
            this.column = column;
        }

        /// <summary>
        /// The column keeps its Width instead of sharing the grid's width.
        /// </summary>
        public bool FixedWidth
        {
            get { return fixedWidth; }
            set { fixedWidth = value; column.Changed(); }
        }
    }
}
