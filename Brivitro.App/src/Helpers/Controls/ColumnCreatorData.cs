using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Columns;
using System;

namespace Brivitro.App.Helpers.Controls
{
    /// <summary>
    /// Describes one tree-list column and builds the matching TreeListColumn at a given position.
    /// </summary>
    public class ColumnCreatorData<T>
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        /// <summary>
        /// Not read by CreateColumn.
        /// </summary>
        public Func<T, object> GetValue { get; set; }

        public bool CustomSort { get; set; }

        /// <summary>
        /// The index sets the visible order and the name suffix. For example, FieldName "Size" at
        /// index 2 gives "SizeTreeListColumn2". CustomSort switches the column to custom sorting.
        /// </summary>
        public TreeListColumn CreateColumn(int index)
        {
            return new TreeListColumn()
            {
                Caption = Caption,
                FieldName = FieldName,
                Name = $"{FieldName}TreeListColumn{index}",
                Visible = true,
                VisibleIndex = index,
                SortMode = CustomSort ? ColumnSortMode.Custom : ColumnSortMode.Default
            };
        }
    }
}
