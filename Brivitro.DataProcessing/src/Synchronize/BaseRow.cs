using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.DataProcessing.Synchronize
{
    /// <summary>
    /// Base of the editable grid rows (columns, parameters, terms ...): the row's identity, its
    /// title and description, who created it, its custom field values and its edit state.
    /// A row starts unchanged; editing marks it modified until it is saved.
    /// </summary>
    public class BaseRow : StatedObject
    {
        public BaseRow()
        {
            RowState = ManagingRowsEnum.ManagingRows.Unchanged;
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Whether the row was read from the source (DBMS) or added by a user.
        /// </summary>
        public UserTypeEnum.UserType Source { get; set; }

        public CustomFieldContainer CustomFields { get; set; }

        /// <summary>
        /// Marks the row as saved, so the next save does not write it again.
        /// </summary>
        public virtual void SetUnchanged()
        {
            RowState = ManagingRowsEnum.ManagingRows.Unchanged;
        }

        /// <summary>
        /// Marks the row as edited, so the next save writes it.
        /// </summary>
        public virtual void SetModified()
        {
            RowState = ManagingRowsEnum.ManagingRows.Modified;
        }
    }
}
