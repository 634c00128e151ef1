using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.LinkedSources
{
    public class LinkedSourceObjectWithoutDescription : IInitializable
    {
        /// <summary>
        /// The documented database the linked source points to; null or 0 when it points to none.
        /// </summary>
        public int? SourceDatabaseId { get; set; }

        public int Id { get; set; }
        public string DefaultSchema { get; set; }
        public string Name { get; set; }
        public string CreatedBy { get; set; }
        public System.DateTime? CreationDate { get; set; }
        public int DatabaseId { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseClass { get; set; }
        public System.DateTime? LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string SourceDatabaseTitle { get; set; }
        public string SourceDatabaseType { get; set; }
        public string SourceDatabaseClass { get; set; }
        public int ReferencingCount { get; set; }
        public string SqlDialect { get; set; }
        public string Source { get; set; }
        public string SourceDatabaseSqlDialect { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
            // The summary queries name the id after the linked source and count the objects linked to it
            // (processes, procedures and tables) as linked_objects_count.
            Id = System.Convert.ToInt32(dbDataReader["linked_source_id"]);
            object linkedObjectsCount = dbDataReader["linked_objects_count"];
            ReferencingCount = linkedObjectsCount is System.DBNull ? 0 : System.Convert.ToInt32(linkedObjectsCount);
        }
    }
}
