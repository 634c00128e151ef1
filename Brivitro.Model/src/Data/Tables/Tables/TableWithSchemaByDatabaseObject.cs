using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Tables
{
    /// <summary>
    /// A table or view of a database with its schema, as listed for matching source objects by
    /// name or external id; it can stand at either end of a lineage flow.
    /// </summary>
    public class TableWithSchemaByDatabaseObject : IInitializable, Brivitro.Model.Data.Common.Interfaces.IDataLineageObjectRow
    {
        public int Id { get; set; }
        public int? DatabaseId { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
        public string Title { get; set; }
        public string ExternalId { get; set; }
        public string ObjectType { get; set; }
        public string Subtype { get; set; }
        /// <summary>
        /// The filter (a WHERE condition) profiling counts the table's rows with; empty for none.
        /// </summary>
        public string StatsWhereFilter { get; set; }

        int? Brivitro.Model.Data.Common.Interfaces.IDataLineageObjectRow.ObjectId => Id;
        string Brivitro.Model.Data.Common.Interfaces.IDataLineageObjectRow.TypeAsString => ObjectType;
        string Brivitro.Model.Data.Common.Interfaces.IDataLineageObjectRow.SubtypeAsString => Subtype;

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
