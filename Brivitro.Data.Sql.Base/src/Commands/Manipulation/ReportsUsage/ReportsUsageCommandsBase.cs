/*
 * Loads batches of report usage data into SQL Server through a session temp table. Inside
 * RunTransactionally, each method drops any leftover temp table and creates an empty copy of the
 * target table's columns. It then bulk-copies the batch in with per-row audit values, runs the
 * command bound to the calling method, and drops the temp table again. All steps share one
 * internal transaction, so the bound command runs while the temp table still holds the batch.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.ReportsUsage;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Data.Common;
using System.Globalization;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.ReportsUsage
{
    public class ReportsUsageCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IReportsUsageCommands
        where ConnectionType : DbConnection, new()
    {
        public ReportsUsageCommandsBase(ConfigurationDataBase configurationData)
            : base(configurationData, "Manipulation.ReportsUsage")
        {

        }

        public void BulkMergeReportsUsageMetrics(ReportUsageMetrics[] reportsUsageMetrics, DbTransaction transaction = null)
        {
            var methodInfo = MethodInfo.GetCurrentMethod();
            // Used only as the column template for the temp table; the bracketed name is placed
            // into the SQL text as is.
            string tableName = "[reports_usage_metrics]";
            RunTransactionally(internalTransaction =>
            {
                // The # prefix makes this a SQL Server local temp table, visible only to the
                // current session and kept in tempdb, which is why OBJECT_ID looks it up as
                // tempdb..name.
                string tempTableName = "#temp_reports_usage_metrics";

                // Dropping first clears a table left behind by an earlier call on the same
                // session, since SELECT INTO fails when the target table already exists.
                CreateCommand($"IF OBJECT_ID('tempdb..{tempTableName}') IS NOT NULL " + $"DROP TABLE {tempTableName}", internalTransaction).ExecuteNonQueryManaged();

                // WHERE 1=0 matches no rows, so SELECT INTO creates the temp table with the
                // target's columns and types but copies no data.
                CreateCommand($@"
                    SELECT * INTO {tempTableName} FROM {tableName} WHERE 1=0;
                    ", internalTransaction).ExecuteNonQueryManaged();

                // Audit fields take DateTime.Now and the login user for each row, so rows in one
                // batch can differ by a few milliseconds. Dates are sent as ISO 8601 strings
                // formatted with the invariant culture (the start and end days without a time).
                CreateBulkInsertOperation<ReportUsageMetrics>(tempTableName)
                    .AddField("report_id", typeof(int), o => o.ReportId)
                    .AddField("start_date", typeof(string), o => o.StartDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))
                    .AddField("end_date", typeof(string), o => o.EndDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))
                    .AddField("num_views", typeof(int), o => o.NumViews)
                    .AddField("num_viewers", typeof(int), o => o.NumViewers)
                    .AddField("creation_date", typeof(string), o => DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture))
                    .AddField("created_by", typeof(string), o => LoginStrategy.GetUserName())
                    .AddField("last_modification_date", typeof(string), o => DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture))
                    .AddField("modified_by", typeof(string), o => LoginStrategy.GetUserName())
                    .AddSqlBulkCopyOptions(Microsoft.Data.SqlClient.SqlBulkCopyOptions.KeepIdentity)
                    .BulkInsertObjects(reportsUsageMetrics, internalTransaction);

                // Runs the command resolved from methodInfo, captured before the lambda so it
                // names this method, while the temp table holds the rows; KeepIdentity makes the
                // bulk copy keep identity values from the source rows instead of generating new
                // ones.
                GetCommand(methodInfo, internalTransaction).ExecuteNonQueryManaged();

                // Reached only when every earlier step succeeds; if one throws, the table is left
                // behind and the drop at the start of the next call on that session removes it.
                CreateCommand($"IF OBJECT_ID('tempdb..{tempTableName}') IS NOT NULL " + $"DROP TABLE {tempTableName}", internalTransaction).ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Same sequence as BulkMergeReportsUsageMetrics for viewer rows, using its own table and
        /// temp table names.
        /// </summary>
        public void BulkMergeReportsViewers(ReportViewer[] reportsUsageMetrics, DbTransaction transaction = null)
        {
            var methodInfo = MethodInfo.GetCurrentMethod();
            string tableName = "[reports_viewers]";
            RunTransactionally(internalTransaction =>
            {
                string tempTableName = "#temp_reports_viewers";

                // Clears any leftover #temp_reports_viewers so the SELECT INTO below can create
                // it.
                CreateCommand($"IF OBJECT_ID('tempdb..{tempTableName}') IS NOT NULL " + $"DROP TABLE {tempTableName}", internalTransaction).ExecuteNonQueryManaged();

                // Creates the temp table as an empty column copy of [reports_viewers].
                CreateCommand($@"
                    SELECT * INTO {tempTableName} FROM {tableName} WHERE 1=0;
                    ", internalTransaction).ExecuteNonQueryManaged();

                // LastReportViewedDate and the audit columns, stamped per row at insert time, are
                // sent as ISO 8601 strings formatted with the invariant culture.
                CreateBulkInsertOperation<ReportViewer>(tempTableName)
                    .AddField("report_id", typeof(int), o => o.ReportId)
                    .AddField("user_external_id", typeof(string), o => o.UserExternalId)
                    .AddField("last_report_viewed_date", typeof(string), o => o.LastReportViewedDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))
                    .AddField("creation_date", typeof(string), o => DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture))
                    .AddField("created_by", typeof(string), o => LoginStrategy.GetUserName())
                    .AddField("last_modification_date", typeof(string), o => DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture))
                    .AddField("modified_by", typeof(string), o => LoginStrategy.GetUserName())
                    .AddSqlBulkCopyOptions(Microsoft.Data.SqlClient.SqlBulkCopyOptions.KeepIdentity)
                    .BulkInsertObjects(reportsUsageMetrics, internalTransaction);

                // Runs the command bound to BulkMergeReportsViewers against the filled temp table
                // on the same internal transaction.
                GetCommand(methodInfo, internalTransaction).ExecuteNonQueryManaged();

                // Drops the temp table once the bound command has finished.
                CreateCommand($"IF OBJECT_ID('tempdb..{tempTableName}') IS NOT NULL " + $"DROP TABLE {tempTableName}", internalTransaction).ExecuteNonQueryManaged();
            }, transaction);
        }
    }
}
