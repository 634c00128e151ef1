// Stand-in for the DevExpress WinForms control suite (XtraGrid.Views.Tile): the tile view's behaviour options and
// view info; the stand-in's tiles are the rows of the grid, so a tile's bounds are its row's bounds.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Tile
{
    public enum TileViewEditingMode { Default, Inplace, EditForm }

    public class TileViewOptionsBehavior : ColumnViewOptionsBehavior
    {
        public new TileViewEditingMode EditingMode { get; set; }
    }

    /// <summary>A tile shown by the view.</summary>
    public class TileViewItem
    {
        public TileViewItem(int rowHandle, Rectangle bounds)
        {
            RowHandle = rowHandle;
            ItemInfo = new ViewInfo.TileViewItemInfo(bounds);
        }

        public int RowHandle { get; }
        public ViewInfo.TileViewItemInfo ItemInfo { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Tile.ViewInfo
{
    public class TileViewItemInfo
    {
        public TileViewItemInfo(Rectangle bounds) { Bounds = bounds; }
        public Rectangle Bounds { get; }
        public Size Size { get { return Bounds.Size; } }
    }

    /// <summary>The tiles on screen, by row handle.</summary>
    public class TileViewInfoCore
    {
        private readonly TileView view;

        public TileViewInfoCore(TileView view) { this.view = view; }

        public Dictionary<int, TileViewItem> VisibleItems
        {
            get
            {
                Dictionary<int, TileViewItem> items = new Dictionary<int, TileViewItem>();
                System.Windows.Forms.DataGridView grid = view.GridControl;
                if (grid == null)
                {
                    return items;
                }

                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    if (grid.Rows[i].Displayed)
                    {
                        items[i] = new TileViewItem(i, grid.GetRowDisplayRectangle(i, false));
                    }
                }

                return items;
            }
        }
    }

    public class TileViewInfo : DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo, DevExpress.XtraEditors.ITileControl
    {
        public TileViewInfo(TileView view) : base(view) { ViewInfo = new TileViewInfoCore(view); }
        public object ViewInfo { get; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>A control made of tiles; its view info lists the tiles.</summary>
    public interface ITileControl
    {
        object ViewInfo { get; }
    }
}
