/*
 * A tile view that draws an optional message over its grid: below the last visible tile, or at the
 * top of the view when no tiles are visible. The drawing is hooked to the grid control's PaintEx
 * once the view has loaded. The text comes from SetInfoText and is read on every paint, and blank
 * text draws nothing.
 */
using Brivitro.App.UserControls.DataLineage;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.XtraGrid.Views.Tile.ViewInfo;
using System.Linq;

namespace Brivitro.App.UserControls.OverriddenControls
{
    public class TileViewWithInfoText : TileView
    {
        private string infoText;

        protected override void OnLoaded()
        {
            base.OnLoaded();
            GridControl.PaintEx += (sender, e) =>
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(infoText))
                    {
                        return;
                    }
                    var viewInfo = ((ITileControl)GetViewInfo())?.ViewInfo as TileViewInfoCore;
                    var visibleItems = viewInfo?.VisibleItems;
                    if (visibleItems == null || !visibleItems.Any())
                    {
                        e.Cache.AddInfoText(this.ViewRect.TopBoundRect(0), infoText, 40);
                        return;
                    }
                    // Ordering by key and taking the last entry picks the visible item with the
                    // largest key.
                    TileViewItem lastItem = visibleItems.OrderBy(x => x.Key).Select(x => x.Value).Last();
                    if (lastItem == null)
                    {
                        return;
                    }
                    var bounds = lastItem.ItemInfo.Bounds;
                    // The rectangle moves to just under the tile: bounds at Y 100 with height 40
                    // give Y 140.
                    e.Cache.AddInfoText(ControlsUtils.WithY(bounds, bounds.Y + bounds.Height), infoText, lastItem.ItemInfo.Size.Height);
                }
                catch
                {
                }
            };
        }

        public void SetInfoText(string text)
        {
            this.infoText = text;
        }
    }
}
