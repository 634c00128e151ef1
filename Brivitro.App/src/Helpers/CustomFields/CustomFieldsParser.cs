/*
 * After a grid cell edit, swaps a user custom field's displayed name for the matching user id in
 * the same cell.
 */
using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Shared.Enums;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Linq;

namespace Brivitro.App.Helpers.CustomFields
{
    public static class CustomFieldsParser
    {
        public static void ParseDisplayedNameToIdForUserCF(GridView gridView, CellValueChangedEventArgs e)
        {
            if (e.Column.Tag is CustomFieldRowExtended cf)
            {
                if (cf.Type == CustomFieldTypeEnum.CustomFieldType.User)
                {
                    // Takes the first available user whose display name equals the edited text; a
                    // null value or an unknown name leaves the cell as the user typed it.
                    string id = CustomFieldRowExtended.AvailableUsers.FirstOrDefault(x => x.DisplayName == e.Value?.ToString())?.Id;
                    if (id != null)
                        gridView.SetRowCellValue(e.RowHandle, e.Column, id);
                }
            }
        }
    }
}
