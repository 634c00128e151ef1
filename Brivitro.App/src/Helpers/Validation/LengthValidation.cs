using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace Brivitro.Helpers.Validation
{
    /// <summary>
    /// Limits the length of text that editors accept to the length the repository stores for the field.
    /// Kept in the application (not in Brivitro.Helpers) because it works on the control suite's editors.
    /// </summary>
    public static class LengthValidation
    {
        /// <summary>The longest title or name the repository stores.</summary>
        public const int TitleOrNameMaxLength = 500;

        /// <summary>The longest data type text the repository stores.</summary>
        public const int DataTypeMaxLength = 250;

        /// <summary>Limits a title or name editor to <see cref="TitleOrNameMaxLength"/> characters.</summary>
        public static void SetTitleOrNameLengthLimit(RepositoryItemTextEdit repositoryItem)
        {
            if (repositoryItem != null)
            {
                repositoryItem.MaxLength = TitleOrNameMaxLength;
            }
        }

        /// <summary>Limits a title or name editor to <see cref="TitleOrNameMaxLength"/> characters.</summary>
        public static void SetTitleOrNameLengthLimit(TextEdit textEdit)
        {
            SetTitleOrNameLengthLimit(textEdit?.Properties);
        }

        /// <summary>Limits a data type editor to <see cref="DataTypeMaxLength"/> characters.</summary>
        public static void SetDataTypeLength(RepositoryItemTextEdit repositoryItem)
        {
            if (repositoryItem != null)
            {
                repositoryItem.MaxLength = DataTypeMaxLength;
            }
        }
    }
}
