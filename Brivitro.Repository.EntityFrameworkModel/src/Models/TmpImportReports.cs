/*
 * Entity for one staged report row. On top of the inherited custom field columns, it stores the
 * report's names, title, descriptions, definition and language, and its source creation and change
 * dates. It also stores folder and parent links by external id, and separate view and embed URLs.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>
    /// Import staging row for one report, staged with status "A" or "D" before it is merged into
    /// reports.
    /// </summary>
    public class TmpImportReports : CustomFieldsData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
        public int DatabaseId { get; set; }
        public string ObjectType { get; set; }
        public string Subtype { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionSource { get; set; }
        public string Definition { get; set; }
        public string Language { get; set; }
        public DateTime? DbmsCreationDate { get; set; }
        public DateTime? DbmsLastModificationDate { get; set; }
        public int? UpdateId { get; set; }
        public string ExternalId { get; set; }
        /// <summary>
        /// FolderExternalId is a plain string like ExternalId, so the folder is identified by
        /// value, not by a foreign key.
        /// </summary>
        public string FolderExternalId { get; set; }
        public string Status { get; set; }
        public string Url { get; set; }
        public string EmbedUrl { get; set; }
        public string ParentObjectType { get; set; }
        public string ParentObjectName { get; set; }
        public string ParentObjectSchema { get; set; }
        public string ParentObjectExternalId { get; set; }
        /// <summary>
        /// ReportId and ParentId are nullable ints with no navigation properties, so a staged row
        /// can exist with neither set; both start null on a new object.
        /// </summary>
        public int? ReportId { get; set; }
        public int? ParentId { get; set; }
        public bool? SctInserted { get; set; }
        public bool? SctUpdated { get; set; }
    }
}
