// Stand-in for the NetSuite.SuiteAnalyticsConnect package: a connection that holds its connection string; opening it throws
// OpenAccessException because no SuiteAnalytics Connect server can be reached from here.
using System;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace NetSuite.SuiteAnalyticsConnect
{
    public sealed class OpenAccessConnection : DbConnection
    {
        private ConnectionState state = ConnectionState.Closed;
        private string database = string.Empty;

        public OpenAccessConnection()
        {
        }

        public OpenAccessConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString { get; set; }

        public override string Database => database;

        public override string DataSource => string.Empty;

        public override string ServerVersion => throw new InvalidOperationException("The connection is not open.");

        public override ConnectionState State => state;

        public override void ChangeDatabase(string databaseName)
        {
            if (state != ConnectionState.Open)
                throw new InvalidOperationException("The connection is not open.");
            database = databaseName;
        }

        public override void Close()
        {
            state = ConnectionState.Closed;
        }

        /// <summary>
        /// Always throws, so State never becomes Open and ChangeDatabase and BeginDbTransaction
        /// always fail, unlike the real client, which connects to a SuiteAnalytics Connect server.
        /// </summary>
        public override void Open()
        {
            throw new OpenAccessException("The NetSuite SuiteAnalytics Connect server is not reachable: this build carries a stand-in for the NetSuite.SuiteAnalyticsConnect client, which cannot connect to a server.");
        }

        public override Task OpenAsync(CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            Open();
            return Task.CompletedTask;
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new InvalidOperationException("The connection is not open.");
        }

        protected override DbCommand CreateDbCommand()
        {
            return new OpenAccessCommand { Connection = this };
        }
    }
}
