/*
 * Restricts the inherited Cassandra queries to one keyspace: keyspace_name must equal the database
 * name, with each single quote doubled inside the literal.
 */
using Brivitro.Import.Interfaces;

namespace Brivitro.Import.QueryCommands
{
    public class SynchronizeAmazonKeyspacesQueryCommands : SynchronizeCassandraQueryCommands
    {
        public SynchronizeAmazonKeyspacesQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }
        protected override string GetKeyspaceCondition() => $"keyspace_name = '{SynchronizeParameters.DatabaseName?.Replace("'", "''")}'";
    }
}
