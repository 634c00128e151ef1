/*
 * Lets a grid view paint a free-text note over its normal drawing. SetInfoText stores the text,
 * and a PaintEx handler attached when the view loads draws it. With no rows the note goes at the
 * top of the view; otherwise it is placed directly below the last visible row.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Extensions;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Painters;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Linq;
using Brivitro.App.UserControls.DataLineage;

namespace Brivitro.App.UserControls.OverriddenControls
{
    public class GridViewWithInfoText : GridView
    {
        private string infoText;

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // The handler runs after the grid has painted, so the note is drawn over the grid
            // content; text set by SetInfoText appears at the next repaint.
            GridControl.PaintEx += (sender, e) =>
            {
                if (string.IsNullOrWhiteSpace(infoText)
                    || GetViewInfo() is not GridViewInfo viewInfo)
                    return;

                if (viewInfo.RowsInfo.Count == 0)
                {
                    // when no data - print at top
                    ControlsUtils.AddInfoText(e.Cache, ViewRect.TopBoundRect(), infoText, 80);
                    return;
                }
                var lastRow = viewInfo.RowsInfo.Last();
                if (lastRow is null)
                    return;

                var rowBounds = lastRow.Bounds;
                // Starts at the bottom edge of the last row (Y + Height) and passes
                // ColumnRowHeight, or 0 when the row has no view info, where the empty case passes
                // 80.
                ControlsUtils.AddInfoText(e.Cache, ControlsUtils.WithY(rowBounds, rowBounds.Y + rowBounds.Height), infoText, lastRow.ViewInfo?.ColumnRowHeight ?? 0);
            };
        }

        public void SetInfoText(string text)
        {
            infoText = text;
        }
    }
}
