using Brivitro.DataProcessing.Synchronize;
using Brivitro.Model.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.GlossaryEntriesTypes.Models
{
    /// <summary>
    /// A glossary entry type as the configuration edits it. A row read from the repository starts
    /// as Exists; the editor marks it Added, Updated or Deleted, and saving writes it back through
    /// <see cref="Record"/>.
    /// </summary>
    public class GlossaryEntryTypeRow : IStatedObject
    {
        private readonly GlossaryTermTypes record;

        public int TypeId { get; set; }

        public string Title { get; set; }

        public string ListName { get; set; }

        /// <summary>
        /// 0 while no icon is chosen.
        /// </summary>
        public int IconId { get; set; }

        public string Code { get; set; }

        public int Sort { get; set; }

        public ManagingRowsEnum.ManagingRows RowState { get; set; } = ManagingRowsEnum.ManagingRows.Exists;

        /// <summary>
        /// The repository record with the row's values; a new row gets a new record.
        /// </summary>
        public GlossaryTermTypes Record
        {
            get
            {
                record.TermTypeId = TypeId;
                record.Title = Title;
                record.ListName = ListName;
                record.IconId = IconId == 0 ? null : IconId;
                record.Code = Code;
                record.Sort = Sort;
                return record;
            }
        }

        public GlossaryEntryTypeRow()
            : this(new GlossaryTermTypes())
        {
        }

        public GlossaryEntryTypeRow(GlossaryTermTypes record)
        {
            this.record = record ?? new GlossaryTermTypes();
            TypeId = this.record.TermTypeId;
            Title = this.record.Title;
            ListName = this.record.ListName;
            IconId = this.record.IconId ?? 0;
            Code = this.record.Code;
            Sort = this.record.Sort;
        }

        /// <summary>
        /// Takes over the values the editor changes; the id, the record and the state stay.
        /// </summary>
        public void CopyFrom(GlossaryEntryTypeRow other)
        {
            if (other == null)
            {
                return;
            }

            Title = other.Title;
            ListName = other.ListName;
            IconId = other.IconId;
        }
    }
}
