using System;
using System.Data.Common;
using System.Threading.Tasks;
using Neo4j.Driver;

namespace Brivitro.Import.Model.Neo4j
{
    /// <summary>
    /// An open connection to a Neo4j server, built from the key=value connection string of
    /// Neo4jConnectionsSupport (host, login, password and an optional database).
    /// </summary>
    public sealed class Neo4jSession : IDisposable
    {
        private readonly IDriver driver;
        private readonly string database;

        public Neo4jSession(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string host = builder.TryGetValue("host", out object hostValue) ? hostValue?.ToString() : null;
            string login = builder.TryGetValue("login", out object loginValue) ? loginValue?.ToString() : null;
            string password = builder.TryGetValue("password", out object passwordValue) ? passwordValue?.ToString() : null;
            database = builder.TryGetValue("database", out object databaseValue) ? databaseValue?.ToString() : null;

            driver = GraphDatabase.Driver(host, AuthTokens.Basic(login, password));
        }

        /// <summary>
        /// Runs a query to its end in the session's database (the server's default when none is
        /// given) and waits for it.
        /// </summary>
        public void Run(string query)
        {
            Task.Run(() => RunAsync(query)).GetAwaiter().GetResult();
        }

        public async Task RunAsync(string query)
        {
            var session = driver.AsyncSession(config =>
            {
                if (!string.IsNullOrEmpty(database))
                    config.WithDatabase(database);
            });
            try
            {
                var cursor = await session.RunAsync(query);
                await cursor.ConsumeAsync();
            }
            finally
            {
                await session.CloseAsync();
            }
        }

        public void Dispose()
        {
            driver.Dispose();
        }
    }
}
