/*
 * Area fields plus the ERD display settings (link style, types shown, nullable shown) used in
 * synchronization and saved through IHistorySaveable. A single constructor sets every value, and
 * unlike AreaRow it carries no Type.
 */
using Brivitro.Model.Data.Common.Interfaces;

namespace Brivitro.App.Classes.Synchronize.Areas
{
    public class AreaSyncRow : BasicRow, IHistorySaveable
    {
        public int DomainId { get; set; }
        public int? ParentAreaId { get; set; }

        public string DescriptionPlain { get; set; }

        public string ErdLinkStyle { get; set; }
        public bool ErdShowTypes { get; set; }
        public bool ErdShowNullable { get; set; }

        public AreaSyncRow(int id, int domainId, int? parentAreaId, string title, string description, string descriptionPlain, string erdLinkStyle, bool erdShowTypes, bool erdShowNullable)
        {
            Id = id;
            DomainId = domainId;
            ParentAreaId = parentAreaId;
            Title = title;
            Description = description;
            DescriptionPlain = descriptionPlain;
            ErdLinkStyle = erdLinkStyle;
            ErdShowTypes = erdShowTypes;
            ErdShowNullable = erdShowNullable;
        }

        #region IHistorySaveable
        /// <summary>
        /// History saving sees the base Id and Description.
        /// </summary>
        int IHistorySaveable.Id => Id;
        string IHistorySaveable.Description => Description;
        #endregion
    }
}
