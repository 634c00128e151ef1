/*
 * Carries one report read during synchronization. It holds identity, description variants,
 * definition and language, DBMS timestamps, a folder external id, view and embed URLs, and links
 * to a linked source and a parent object. Unlike the procedure and table variants, it has no
 * checksum or parser fields.
 */
using System;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ReportForSynchronization : BaseWithCustomFieldsForSynchronization
    {
        public int DatabaseId { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
        public string ObjectType { get; set; }
        public string Subtype { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionSource { get; set; }
        public string Definition { get; set; }
        public string Language { get; set; }
        public DateTime? DbmsCreationDate { get; set; }
        public DateTime? DbmsModificationDate { get; set; }
        public string Title { get; set; }
        public string ExternalId { get; set; }
        public string FolderExternalId { get; set; }
        public string Url { get; set; }
        public string EmbedUrl { get; set; }
        public string Status { get; set; }
        public int? LinkedSourceId { get; set; }
        public string ParentObjectExternalId { get; set; }
        public string ParentObjectSchema { get; set; }
        public string ParentObjectName { get; set; }
        public string ParentObjectType { get; set; }

        public ReportForSynchronization() : base()
        { }
    }
}
