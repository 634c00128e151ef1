using Brivitro.Model.Data.Classificator;
using Brivitro.Model.Enums;

namespace Brivitro.App.Classification.UserControls.Classes
{
    /// <summary>
    /// One custom field of a classificator as the classificator editor edits it.
    /// </summary>
    public class ClassificatorCustomFieldRow : ClassificatorCustomField
    {
        /// <summary>
        /// ChangedManagingRow for a new field, EditedManagingRow or DeletedManagingRow for a
        /// stored one.
        /// </summary>
        public ManagingRowsEnum.ManagingRows RowState { get; set; } = ManagingRowsEnum.ManagingRows.Unchanged;

        /// <summary>
        /// Whether the field is marked to be taken away.
        /// </summary>
        public bool IsDeleted => RowState == ManagingRowsEnum.ManagingRows.Delete || RowState == ManagingRowsEnum.ManagingRows.DeletedManagingRow;
    }
}
