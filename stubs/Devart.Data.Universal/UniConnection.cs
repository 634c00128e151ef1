// Stand-in for the Devart.Data.Universal package: a connection that holds its connection string; opening it throws
// UniException because no database server can be reached from here.
using System;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Devart.Data.Universal
{
    public sealed class UniConnection : DbConnection
    {
        private ConnectionState state = ConnectionState.Closed;
        private string database = string.Empty;

        public UniConnection()
        {
        }

        public UniConnection(string connectionString)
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

        public override void Open()
        {
            // Open always throws UniException in this stub, so State never becomes Open, and
            // ChangeDatabase and BeginTransaction always fail; the Devart connection opens a
            // session with the server.
            throw new UniException("The database server is not reachable: this build carries a stand-in for the Devart.Data.Universal client, which cannot connect to a server.");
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
            return new UniCommand { Connection = this };
        }
    }
}
