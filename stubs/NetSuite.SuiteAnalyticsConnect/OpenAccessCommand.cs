// Stand-in for the NetSuite.SuiteAnalyticsConnect package: a command that keeps its text and parameters; running it needs an
// open connection, which the stand-in cannot give.
using System;
using System.Data;
using System.Data.Common;

namespace NetSuite.SuiteAnalyticsConnect
{
    public sealed class OpenAccessCommand : DbCommand
    {
        private readonly OpenAccessParameterCollection parameters = new OpenAccessParameterCollection();

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; } = 30;

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection { get; set; }

        protected override DbParameterCollection DbParameterCollection => parameters;

        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel()
        {
        }

        /// <summary>
        /// Always throws, since no connection here can ever be open, unlike the real client, which
        /// runs the command on an open connection.
        /// </summary>
        public override int ExecuteNonQuery()
        {
            throw NotOpen();
        }

        public override object ExecuteScalar()
        {
            throw NotOpen();
        }

        public override void Prepare()
        {
        }

        public new OpenAccessDataReader ExecuteReader()
        {
            throw NotOpen();
        }

        protected override DbParameter CreateDbParameter()
        {
            return new OpenAccessParameter();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            throw NotOpen();
        }

        private static InvalidOperationException NotOpen()
        {
            return new InvalidOperationException("The connection is not open.");
        }
    }
}
