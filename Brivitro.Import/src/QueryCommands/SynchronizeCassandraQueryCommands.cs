using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;
using System.Collections.Generic;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Cassandra implementation of the synchronize queries. Tables, materialized views and their
    /// columns are read from the system_schema keyspace, limited to the synchronized keyspace by
    /// GetKeyspaceCondition. Cassandra has no procedures, relations, triggers or unique
    /// constraints, so those queries keep the base class's empty query.
    /// </summary>
    public class SynchronizeCassandraQueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizeCassandraQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// Quotes are doubled so the name stays a single CQL string literal.
        /// </summary>
        protected virtual string GetKeyspaceCondition() => $"keyspace_name = '{SynchronizeParameters.DatabaseName?.Replace("'", "''")}'";

        public override IEnumerable<string> CountTablesQuery()
        {
            yield return $"SELECT COUNT(*) AS count FROM system_schema.tables WHERE {GetKeyspaceCondition()}";
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            yield return $"SELECT COUNT(*) AS count FROM system_schema.views WHERE {GetKeyspaceCondition()}";
        }

        public override IEnumerable<string> GetTablesQuery()
        {
            yield return $"SELECT keyspace_name, table_name, comment FROM system_schema.tables WHERE {GetKeyspaceCondition()}";
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            yield return $"SELECT keyspace_name, view_name, base_table_name, comment FROM system_schema.views WHERE {GetKeyspaceCondition()}";
        }

        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            yield return $"SELECT keyspace_name, table_name, column_name, kind, position, type FROM system_schema.columns WHERE {GetKeyspaceCondition()}";
        }
    }
}
