using Brivitro.App.Enums;
using Brivitro.App.Tools;
using Brivitro.App.Tools.UI;
using DevExpress.XtraGrid.Views.Base;

namespace Brivitro.App.Forms.Tools
{
    /// <summary>
    /// While documentation progress is shown, marks the grid cells that still lack what the
    /// progress counts, so the user sees what is left to fill in.
    /// </summary>
    public static class ProgressPainter
    {
        private const string DESCRIPTION_FIELD_NAME = "Description";

        /// <summary>
        /// Marks the empty cells of the custom field that the progress is measured by.
        /// </summary>
        public static void SetEmptyProgressCellsBackground(RowCellCustomDrawEventArgs e, ProgressTypeModel progressType, bool showProgress)
        {
            if (!showProgress || progressType?.Type != ProgressTypeEnum.SelectedCustomField || e?.Column == null)
            {
                return;
            }

            if (string.Equals(e.Column.FieldName, progressType.FieldName, System.StringComparison.OrdinalIgnoreCase) && IsEmpty(e.CellValue))
            {
                e.Appearance.BackColor = SkinsManager.CurrentSkin.WarningInfoPanelBackColor;
            }
        }

        /// <summary>
        /// Marks the empty description cells when the progress counts descriptions.
        /// </summary>
        public static void SetEmptyDescriptionCellsBackground(RowCellCustomDrawEventArgs e, ProgressTypeModel progressType, bool showProgress)
        {
            if (!showProgress || progressType == null || progressType.Type == ProgressTypeEnum.SelectedCustomField || e?.Column == null)
            {
                return;
            }

            if (string.Equals(e.Column.FieldName, DESCRIPTION_FIELD_NAME, System.StringComparison.OrdinalIgnoreCase) && IsEmpty(e.CellValue))
            {
                e.Appearance.BackColor = SkinsManager.CurrentSkin.WarningInfoPanelBackColor;
            }
        }

        private static bool IsEmpty(object value)
        {
            return value == null || string.IsNullOrWhiteSpace(value.ToString());
        }
    }
}
