// Stand-in for the DevExpress WinForms control suite (XtraGrid.Views.BandedGrid / Tile / Layout): the other views, shown as rows of the same DataGridView.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class GridBand
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; }
        public int VisibleIndex { get; set; }
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public List<BandedGridColumn> Columns { get; } = new List<BandedGridColumn>();
        public List<GridBand> Children { get; } = new List<GridBand>();
    }

    public class BandedGridColumn : GridColumn
    {
        public GridBand OwnerBand { get; set; }
        public int RowIndex { get; set; }
        public int ColVIndex { get; set; }
    }

    public class BandedGridView : GridView
    {
        public List<GridBand> Bands { get; } = new List<GridBand>();
        public override DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo GetViewInfo() { return new ViewInfo.BandedGridViewInfo(this); }
    }

}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    public class BandedGridViewInfo : DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo
    {
        public BandedGridViewInfo(BandedGridView view) : base(view)
        {
            foreach (GridBand band in view.Bands)
            {
                // Only top-level bands are recorded, with no bounds set; DevExpress lays out each
                // band header's geometry.
                BandsInfo.Add(new GridBandInfoArgs { Band = band });
            }
        }

        public System.Collections.Generic.List<GridBandInfoArgs> BandsInfo { get; } = new System.Collections.Generic.List<GridBandInfoArgs>();
    }

    public class GridBandInfoArgs : DevExpress.Utils.Drawing.ObjectInfoArgs
    {
        public GridBand Band { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Tile
{
    public enum TileViewOrientation { Horizontal, Vertical }

    public class TileViewOptionsTiles
    {
        public Size ItemSize { get; set; }
        public TileViewOrientation Orientation { get; set; }
        public int RowCount { get; set; }
        public int ColumnCount { get; set; }
        public System.Windows.Forms.Padding Padding { get; set; }
        public System.Windows.Forms.Padding ItemPadding { get; set; }
        public int IndentBetweenItems { get; set; }
        public int IndentBetweenGroups { get; set; }
        public bool HighlightFocusedTileOnGridLoad { get; set; }
    }

    public class TileViewOptionsView : ColumnViewOptionsView { }

    /// <summary>The tile view; the stand-in shows each tile as a grid row.</summary>
    public class TileView : ColumnView
    {
        public event TileViewItemClickEventHandler ItemClick;
        /// <summary>
        /// This stub never raises ItemCustomize, while DevExpress raises it for each tile as it is
        /// drawn.
        /// </summary>
        public event TileViewItemCustomizeEventHandler ItemCustomize;

        public TileView()
        {
            base.OptionsBehavior = new TileViewOptionsBehavior();
        }

        public TileViewOptionsTiles OptionsTiles { get; } = new TileViewOptionsTiles();
        public new TileViewOptionsView OptionsView { get; } = new TileViewOptionsView();
        public new TileViewOptionsBehavior OptionsBehavior { get { return (TileViewOptionsBehavior)base.OptionsBehavior; } }
        /// <summary>The area the tiles are drawn in.</summary>
        public Rectangle ViewRect { get { return Grid?.ClientRectangle ?? Rectangle.Empty; } }

        public override DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo GetViewInfo() { return new ViewInfo.TileViewInfo(this); }
        public object TileTemplate { get; set; }
        public object TileHtmlTemplate { get; set; }
        public ColumnViewAppearances AppearanceItem { get { return Appearance; } }

        public override ViewInfo.TileViewHitInfo CalcHitInfo(Point point)
        {
            System.Windows.Forms.DataGridView.HitTestInfo test = Grid == null ? null : Grid.HitTest(point.X, point.Y);
            return new ViewInfo.TileViewHitInfo { HitPoint = point, RowHandle = test != null && test.RowIndex >= 0 ? test.RowIndex : GridControl.InvalidRowHandle, View = this };
        }

        protected override void OnCellClick(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                ItemClick?.Invoke(this, new TileViewItemClickEventArgs(e.RowIndex));
            }
        }
    }

    public class TileViewItemClickEventArgs : System.EventArgs
    {
        public TileViewItemClickEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }

    public delegate void TileViewItemClickEventHandler(object sender, TileViewItemClickEventArgs e);

    public class TileViewItemCustomizeEventArgs : System.EventArgs
    {
        public TileViewItemCustomizeEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }

    public delegate void TileViewItemCustomizeEventHandler(object sender, TileViewItemCustomizeEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Tile.ViewInfo
{
    public enum TileViewHitTest { None, Item, Group, EmptySpace }

    public class TileViewHitInfo : DevExpress.XtraGrid.Views.Base.ViewInfo.BaseHitInfo
    {
        public int RowHandle { get; set; }
        public BaseView View { get; set; }
        public bool InItem { get { return RowHandle >= 0; } }
        /// <summary>
        /// Only Item or None occurs here. Any point on a grid row counts as an item, so Group and
        /// EmptySpace never come up, unlike DevExpress, which reports group headers and empty
        /// space.
        /// </summary>
        public TileViewHitTest HitTest { get { return InItem ? TileViewHitTest.Item : TileViewHitTest.None; } }
    }
}
