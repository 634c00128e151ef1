using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.DataProcessing.CustomFields;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Brivitro.App.Forms.Tools
{
    /// <summary>
    /// What the panels' grids share for suggested descriptions: the fields searched, the context
    /// menu (Shift+F2) and the cell tooltips.
    /// </summary>
    public static class BasePanelControlHelpers
    {
        /// <summary>
        /// The names (field1 ... fieldN) and titles of the loaded custom fields the predicate accepts.
        /// </summary>
        public static Dictionary<string, string> GetFieldNamesWithTitles(CustomFieldContainer customFieldContainer,
            Func<CustomFieldRowExtended, bool> predicate)
        {
            return customFieldContainer?.GetFieldNamesWithTitles(predicate) ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// Fills the menu with the suggestions for the focused cell and opens it at that cell; does
        /// nothing when hints are off or the cell has no suggestions.
        /// </summary>
        public static void ShowSuggestedDescriptionsContextMenu(GridView gridView, SuggestedDescriptionManager suggestedDescriptionManager,
            PopupMenu suggestedValuesContextMenu, bool showHints)
        {
            if (!showHints || gridView == null || suggestedDescriptionManager == null || suggestedValuesContextMenu == null)
            {
                return;
            }

            suggestedValuesContextMenu.ItemLinks.Clear();
            suggestedDescriptionManager.CreateSuggestedDescriptionContextMenuItems(gridView, suggestedValuesContextMenu,
                singleColumn: true, showHints: showHints);
            if (suggestedValuesContextMenu.ItemLinks.Count == 0)
            {
                return;
            }

            Point point = Point.Empty;
            if (gridView.GetViewInfo() is GridViewInfo viewInfo)
            {
                var cellInfo = viewInfo.GetGridCellInfo(gridView.FocusedRowHandle, gridView.FocusedColumn);
                if (cellInfo != null)
                {
                    point = new Point(cellInfo.Bounds.Left, cellInfo.Bounds.Bottom);
                }
            }

            Brivitro.App.Tools.UI.Grids.ShowPopupMenu(suggestedValuesContextMenu, gridView, point);
        }

        /// <summary>
        /// Over a cell that has suggestions (hints on), the tooltip lists them.
        /// </summary>
        public static void SetSuggestedDescriptionTooltips(GridView gridView, ToolTipControllerGetActiveObjectInfoEventArgs e, bool showHints)
        {
            if (!showHints || gridView == null || e == null || e.SelectedControl != gridView.GridControl)
            {
                return;
            }

            GridHitInfo hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
            if (!hitInfo.InRowCell || hitInfo.Column == null
                || !(gridView.GetRow(hitInfo.RowHandle) is IObjectWithSuggestedDescriptions row)
                || !row.SuggestedDescriptions.TryGetValue(hitInfo.Column.FieldName, out List<string> descriptions)
                || descriptions.Count == 0)
            {
                return;
            }

            string text = string.Join(Environment.NewLine,
                descriptions.Select(x => "- " + SuggestedDescriptionManager.GetCaptionText(x)));
            e.Info = new ToolTipControlInfo($"{hitInfo.RowHandle}-{hitInfo.Column.FieldName}", text,
                "Suggested descriptions (Shift+F2 to use one)");
        }
    }
}
