using System;

namespace Brivitro.Model.Data.Common.Objects
{
    public class TermForMenuObject : Progress.NavigationObjectWithProgress
    {
        public string BaseName { get; set; }
        public string DatabaseClass { get; set; }
        public string DatabaseDBMSVersion { get; set; }
        public int? DatabaseId { get; set; }
        public bool? DatabaseMultipleSchemas { get; set; }
        public bool? DatabaseShowSchema { get; set; }
        public bool? DatabaseShowSchemaOverride { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseType { get; set; }
        public DateTime? DbmsLastModificationDate { get; set; }
        public string ExternalId { get; set; }
        public int Id { get; set; }
        public string ObjectType { get; set; }
        public string Schema { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }
        public string Subtype { get; set; }
        public DateTime? SynchronizationDate { get; set; }
        public int? TypeIconId { get; set; }
        public int? TypeId { get; set; }
        public string TypeTitle { get; set; }
        public int? WorkflowStatusId { get; set; }
    }
}
