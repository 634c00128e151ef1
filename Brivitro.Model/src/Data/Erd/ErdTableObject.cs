using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Erd
{
    /// <summary>
    /// A table or view that can be put on an area's diagram, with its documentation and the
    /// documentation's schema display settings.
    /// </summary>
    public class ErdTableObject : IInitializable
    {
        public int TableId { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Object type code (SharedObjectTypeEnum.TypeToString).
        /// </summary>
        public string ObjectType { get; set; }
        public string Subtype { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }
        public int? DatabaseId { get; set; }
        public string DatabaseName { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseClass { get; set; }
        public bool? DatabaseMultipleSchemas { get; set; }
        public bool? DatabaseShowSchema { get; set; }
        public bool? DatabaseShowSchemaOverride { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
