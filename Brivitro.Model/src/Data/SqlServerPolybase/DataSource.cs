using Brivitro.Model.Data.LinkedSources;
using System.Collections.Generic;

namespace Brivitro.Model.Data.SqlServerPolybase
{
    /// <summary>
    /// The external tables of one server that point at the same database; each becomes one linked
    /// source.
    /// </summary>
    public class DataSource
    {
        public DataSource(Server server, string databaseName)
        {
            Server = server;
            DatabaseName = databaseName;
        }

        public Server Server { get; }

        /// <summary>
        /// The database the tables are in; for storage servers the container.
        /// </summary>
        public string DatabaseName { get; }

        public List<Table> Tables { get; } = new List<Table>();

        /// <summary>
        /// The database documented sources are matched by. Storage has no database, so the host is
        /// used as the database name too.
        /// </summary>
        public string GetDatabaseForLineageSearch()
        {
            return Server.IsAzureStorage ? Server.GetHostForLineageSearch() : DatabaseName;
        }

        /// <summary>
        /// The connection properties of the linked source: Host, Port and Database, each only when
        /// known.
        /// </summary>
        public IList<IConnectionDetailRow> GetConnectionDetailRows<T>() where T : IConnectionDetailRow, new()
        {
            var rows = new List<IConnectionDetailRow>();
            if (!string.IsNullOrEmpty(Server.Host))
            {
                rows.Add(new T { Property = "Host", Value = Server.Host });
            }
            if (Server.Port.HasValue)
            {
                rows.Add(new T { Property = "Port", Value = Server.Port.Value.ToString() });
            }
            if (!string.IsNullOrEmpty(DatabaseName))
            {
                rows.Add(new T { Property = "Database", Value = DatabaseName });
            }
            return rows;
        }
    }
}
