// Stand-in for the DevExpress WinForms control suite (XtraGrid.Columns): grid columns, each shown as a DataGridView column.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data;
using ColumnSortMode = DevExpress.XtraGrid.ColumnSortMode;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// Grid columns and their options: whenever one of its setters runs, each GridColumn pushes its
    /// caption, visibility, width, tooltip, read-only state and display order into the DataGridView
    /// column bound to it, and the collection links each added column to its view.
    /// </summary>
    public enum FixedStyle { None, Left, Right }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool AllowShowHide { get; set; } = true;
        public DefaultBoolean AllowIncrementalSearch { get; set; }
        public bool Printable { get; set; } = true;
        public bool TabStop { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public DefaultBoolean ImmediateUpdateAutoFilter { get; set; }
        public DevExpress.XtraGrid.Columns.AutoFilterCondition AutoFilterCondition { get; set; }
        public FilterPopupMode FilterPopupMode { get; set; }
        public bool ShowEmptyDateFilter { get; set; }
        public DefaultBoolean ShowBlanksFilterItems { get; set; }
    }

    /// <summary>A column's filter: its value and the criteria text.</summary>
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo() { }
        public ColumnFilterInfo(object value) { Value = value; }
        public ColumnFilterInfo(string filterString, string displayText) { FilterString = filterString; DisplayText = displayText; }
        public object Value { get; set; }
        public string FilterString { get; set; }
        public string DisplayText { get; set; }
    }

    public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith, EndsWith }

    public enum FilterPopupMode { Default, List, CheckedList, Excel, DateSmart, Date, DateAlt }

    /// <summary>The image a column header shows and where it stands.</summary>
    public class GridColumnImageOptions
    {
        public System.Drawing.Image Image { get; set; }
        public System.Drawing.StringAlignment Alignment { get; set; }
    }

    public class GridColumn
    {
        private string caption;
        private bool visible = true;
        private int width = 75;
        private int visibleIndex = -1;

        public GridColumn()
        {
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            DisplayFormat = new FormatInfo();
        }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get { return caption ?? FieldName; } set { caption = value; Sync(); } }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public int Width { get { return width; } set { width = value; Sync(); } }
        public FixedStyle Fixed { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public Type UnboundDataType { get; set; }
        public bool ReadOnly { get { return OptionsColumn.ReadOnly; } set { OptionsColumn.ReadOnly = value; Sync(); } }
        public string UnboundExpression { get; set; }
        public ColumnSortOrder SortOrder { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public int SortIndex { get; set; } = -1;
        public int GroupIndex { get; set; } = -1;
        public RepositoryItem ColumnEdit { get; set; }
        /// <summary>
        /// This stub returns ColumnEdit as it is, so the result is null when no editor was
        /// assigned, while DevExpress returns the default editor for the column's data type in that
        /// case.
        /// </summary>
        public RepositoryItem RealColumnEdit { get { return ColumnEdit; } }
        public AppearanceObject AppearanceCell { get; }
        public AppearanceObject AppearanceHeader { get; }
        public FormatInfo DisplayFormat { get; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public ColumnView View { get; internal set; }
        public Type ColumnType { get; set; } = typeof(object);
        public string FilterInfo { get; set; }
        public GridColumnImageOptions ImageOptions { get; } = new GridColumnImageOptions();

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (value && visibleIndex < 0)
                {
                    visibleIndex = View == null ? 0 : View.Columns.FindAll(c => c.Visible && c != this).Count;
                }
                if (!value)
                {
                    visibleIndex = -1;
                }
                Sync();
            }
        }

        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                Sync();
            }
        }

        /// <summary>
        /// The DataGridView column is auto-sized, but the width field is not updated the way
        /// DevExpress's BestFit updates Width, so the next Sync sets the column back to the old
        /// width; nothing happens while no DataGridView column is bound.
        /// </summary>
        public void BestFit() { GridColumnView?.AutoResizeColumn(GridColumnIndex()); }

        /// <summary>The DataGridView column that shows this one.</summary>
        internal DataGridViewColumn GridViewColumn { get; set; }

        private DataGridView GridColumnView { get { return GridViewColumn?.DataGridView; } }

        private int GridColumnIndex() { return GridViewColumn?.Index ?? -1; }

        internal void Sync()
        {
            if (GridViewColumn == null)
            {
                return;
            }
            GridViewColumn.HeaderText = Caption;
            GridViewColumn.Visible = Visible;
            GridViewColumn.Width = Math.Max(width, 5);
            GridViewColumn.ToolTipText = ToolTip;
            GridViewColumn.ReadOnly = !OptionsColumn.AllowEdit || OptionsColumn.ReadOnly;
            if (Visible && visibleIndex >= 0 && GridViewColumn.DataGridView != null && visibleIndex < GridViewColumn.DataGridView.Columns.Count)
            {
                GridViewColumn.DisplayIndex = visibleIndex;
            }
        }

        public override string ToString() { return Caption; }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        private readonly ColumnView view;

        public GridColumnCollection(ColumnView view) { this.view = view; }

        public event EventHandler CollectionChanged;

        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        public new void Add(GridColumn column)
        {
            column.View = view;
            base.Add(column);
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public GridColumn AddField(string fieldName)
        {
            GridColumn column = new GridColumn { FieldName = fieldName, Name = "col" + fieldName };
            Add(column);
            return column;
        }

        public GridColumn AddVisible(string fieldName)
        {
            GridColumn column = AddField(fieldName);
            column.Visible = true;
            return column;
        }

        public GridColumn AddVisible(string fieldName, string caption)
        {
            GridColumn column = AddVisible(fieldName);
            column.Caption = caption;
            return column;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
            {
                Add(column);
            }
        }

        public new bool Remove(GridColumn column)
        {
            bool removed = base.Remove(column);
            CollectionChanged?.Invoke(this, EventArgs.Empty);
            return removed;
        }

        public GridColumn ColumnByFieldName(string fieldName) { return Find(c => c.FieldName == fieldName); }

        public GridColumn ColumnByName(string name) { return Find(c => c.Name == name); }
    }
}
