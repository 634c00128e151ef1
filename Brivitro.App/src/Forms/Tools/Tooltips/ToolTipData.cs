using Brivitro.Shared.Enums;
using DevExpress.XtraGrid;

namespace Brivitro.App.Forms.Tools.Tooltips
{
    /// <summary>
    /// Which grid column shows tooltips for which kind of object; the column is identified by its
    /// visible index at the time the entry is made.
    /// </summary>
    public class ToolTipData
    {
        public ToolTipData(GridControl gridControl, SharedObjectTypeEnum.ObjectType objectType, int columnVisibleIndex)
        {
            GridControl = gridControl;
            ObjectType = objectType;
            ColumnVisibleIndex = columnVisibleIndex;
        }

        public GridControl GridControl { get; }

        public SharedObjectTypeEnum.ObjectType ObjectType { get; }

        public int ColumnVisibleIndex { get; }
    }
}
