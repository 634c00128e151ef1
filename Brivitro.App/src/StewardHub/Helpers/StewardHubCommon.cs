/*
 * Shared setup helpers for Steward Hub views. They apply fixed DevExpress option sets to a grid
 * and a tile view, build a check all/none dropdown, style a progress bar, and expose a focus color
 * taken from the skin. Each method changes only the control it is given or returns a new one. The
 * focus color is the only state kept between calls, and it is cached.
 */
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Colors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Tile;
using Brivitro.App.UserControls;

namespace Brivitro.App.StewardHub.Helpers
{
    public static class StewardHubCommon
    {
        public const string STEWARD_HUB_BUTTON_TAG = "STEWARD_HUB_BUTTON_TAG";

        public static bool HasLicense { get => false; }
        /// <summary>
        /// Filled on the first read of FocusedColor and never reset here, so later reads return
        /// that first skin value even if the skin changes.
        /// </summary>
        private static Color? focusedColor;
        public static Color FocusedColor
        {
            get
            {
                if (focusedColor == null)
                    focusedColor = DXSkinColorHelper.GetDXSkinColor(DXSkinColors.FillColors.Primary, UserLookAndFeel.Default);
                return focusedColor.Value;
            }
        }

        /// <summary>
        /// Column filter settings apply only to columns that exist when this runs, so call it after
        /// the grid's columns are created.
        /// </summary>
        public static void InitGridView(BulkCopyGridUserControl gridView)
        {
            gridView.Appearance.Row.TextOptions.VAlignment = VertAlignment.Center;

            gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            gridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;

            gridView.OptionsClipboard.CopyColumnHeaders = DefaultBoolean.False;

            gridView.OptionsDetail.EnableMasterViewMode = false;

            gridView.OptionsFilter.ShowAllTableValuesInFilterPopup = true;

            gridView.OptionsSelection.MultiSelect = true;
            // Together with MultiSelect, this lets users select ranges of cells rather than whole
            // rows, for example to copy a block.
            gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;

            gridView.OptionsView.AllowHtmlDrawHeaders = true;
            // Columns keep their own widths instead of being squeezed to the grid width, and rows
            // grow taller to fit wrapped text.
            gridView.OptionsView.ColumnAutoWidth = false;
            gridView.OptionsView.RowAutoHeight = true;
            gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowIndicator = false;

            gridView.RowHighlightingIsEnabled = true;

            // Each column filters by substring, offers a checked list of values in its popup, and
            // includes a blanks entry.
            foreach (GridColumn column in gridView.Columns)
            {
                column.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
                column.OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                column.OptionsFilter.ShowBlanksFilterItems = DefaultBoolean.True;
            }
        }

        /// <summary>
        /// Makes the tile view read-only and non-editable while still allowing multi-select and
        /// smooth scrolling.
        /// </summary>
        public static void InitTileView(TileView tileView)
        {
            tileView.OptionsBehavior.EditingMode = TileViewEditingMode.Default;
            tileView.OptionsBehavior.ReadOnly = true;
            tileView.OptionsBehavior.AllowSmoothScrolling = true;
            tileView.OptionsBehavior.Editable = false;

            tileView.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
            tileView.OptionsFilter.UseNewCustomFilterDialog = true;

            tileView.OptionsSelection.MultiSelect = true;

            tileView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
        }

        /// <summary>
        /// Returns a dropdown with Check all and Check none items that call the given handlers
        /// directly; the caller places it on a bar.
        /// </summary>
        public static BarSubItem GetSelectAllNoneBarButton(ItemClickEventHandler actionCheckAll, ItemClickEventHandler actionCheckNone)
        {
            var button = new BarSubItem
            {
                Hint = "Check all/none",
                Border = BorderStyles.NoBorder,
                PaintStyle = BarItemPaintStyle.CaptionGlyph,
                ImageOptions =
                {
                    Image = Resources.Resources.checkbox_select_16
                }
            };
            var checkAllItem = new BarButtonItem
            {
                Caption = "Check all"
            };
            checkAllItem.ItemClick += actionCheckAll;
            checkAllItem.ImageOptions.Image = Resources.Resources.checkbox_select_all_16;
            var checkNoneItem = new BarButtonItem
            {
                Caption = "Check none"
            };
            checkNoneItem.ItemClick += actionCheckNone;
            checkNoneItem.ImageOptions.Image = Resources.Resources.checkbox_select_none_16;

            button.AddItems(new BarButtonItem[] { checkAllItem, checkNoneItem });
            return button;
        }

        internal static void SetupProgressBar(ProgressBarControl progressBar)
        {
            progressBar.LookAndFeel.Style = LookAndFeelStyle.Flat;
            // The default look and feel must be turned off, or the app skin would replace the flat
            // style set above.
            progressBar.LookAndFeel.UseDefaultLookAndFeel = false;
            progressBar.Properties.ProgressViewStyle = ProgressViewStyle.Solid;
            progressBar.Properties.ShowTitle = true;
            progressBar.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // The text color is read from the current skin when this is called; a later skin
            // change does not update it.
            progressBar.ForeColor = Brivitro.App.Tools.UI.SkinsManager.CurrentSkin.ControlForeColor;
        }
    }
}
