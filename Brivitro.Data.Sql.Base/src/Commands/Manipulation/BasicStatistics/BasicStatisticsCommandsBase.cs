/*
 * Writes per-table statistics records for the "Manipulation.BasicStatistics" command group, either
 * as one bulk insert into tables_stats or as one parameterized command per item.
 * InsertObjectCountingStatistic turns the items into an array and sends them in a single bulk
 * insert inside one RunTransactionally call. UpdateTablesStatistics runs a separate command for
 * each item, each inside its own RunTransactionally call. Both public methods take an optional
 * caller transaction and hand it to RunTransactionally.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Brivitro.Data.Base.Interfaces.Manipulation.BasicStatistics;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Helpers.Threading;
using Brivitro.Model.Data.BasicStatistics;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.BasicStatistics
{
    public class BasicStatisticsCommandsBase<ConnectionType> : Common.CommandsBase<ConnectionType>, IBasicStatisticsCommands
        where ConnectionType : DbConnection, new()
    {
        public BasicStatisticsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData,
            "Manipulation.BasicStatistics")
        {
        }

        public void InsertObjectCountingStatistic(IEnumerable<ObjectForBasicStatistics> itemsToAdd,
            DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // ToArray walks the input sequence once, before the bulk insert starts. An empty
                // input becomes an empty array and is still passed on.
                BulkInsertObjectCountingStatistic(itemsToAdd.ToArray(), internalTransaction);
            }, transaction);
        }

        public void UpdateTablesStatistics(int databaseId, IEnumerable<ObjectForBasicStatistics> itemsToAdd,
            DbTransaction transaction = null)
        {
            // With no caller transaction, the limit comes from ThreadingHelper. For example, when
            // a transaction is supplied the limit is 1, so the items run one after another.
            var options = new ParallelOptions()
            {
                MaxDegreeOfParallelism = transaction == null ? ThreadingHelper.GetMaxDegreeOfParallelism() : 1
            };

            // Items run concurrently in no fixed order, or one at a time when a transaction is
            // passed, since its connection is shared. Each one gets its own RunTransactionally
            // call with the same transaction argument. An exception in any item surfaces as an
            // AggregateException once the loop stops.
            Parallel.ForEach(itemsToAdd, options, (item, state) =>
            {
                RunTransactionally(internalTransaction =>
                {
                    // Every item gets the same databaseId. Only the item's own fields change from
                    // one command to the next.
                    UpdateTableImportStatistics(databaseId, item, internalTransaction);
                }, transaction);
            });
        }


        private void BulkInsertObjectCountingStatistic(ObjectForBasicStatistics[] items,
            DbTransaction transaction = null)
        {
            // Each AddField maps one item property to one tables_stats column. Null strings and
            // empty nullable values are turned into DBNull.Value, so the bulk writer receives
            // database nulls. The one exception is row_count, which gets RowCount as it is.
            CreateBulkInsertOperation<ObjectForBasicStatistics>("tables_stats")
                .AddField("table_id", typeof(int), x => x.TableId)
                .AddField("stats_source", typeof(string), x => (object)x.StatSource ?? DBNull.Value)
                .AddField("row_count", typeof(long?), x => x.RowCount)
                .AddField("stats_row_count_filtered", typeof(long?), x => x.StatsRowCountFiltered ?? (object)DBNull.Value)
                .AddField("stats_datetime", Type.GetType("System.DateTime"), x => x.StatsDatetime ?? (object)DBNull.Value)
                .AddField("source_id", typeof(int?), x => x.SourceId ?? (object)DBNull.Value)
                .AddField("created_by", typeof(string), x => LoginStrategy.GetUserName())
                .AddField("modified_by", typeof(string), x => LoginStrategy.GetUserName())
                .AddField("stats_where_filter", typeof(string), x => (object)x.StatsWhereFilter ?? DBNull.Value)
                .AddField("last_query_datetime", Type.GetType("System.DateTime"), x => x.LastQueryDateTime ?? (object)DBNull.Value)
                .AddField("number_of_user_queries", typeof(int?), x => x.NumberOfUserQueries ?? (object)DBNull.Value)
                .AddField("last_user_update", Type.GetType("System.DateTime"), x => x.LastUserUpdate ?? (object)DBNull.Value)
                .AddField("number_of_user_updates", typeof(int?), x => x.NumberOfUserUpdates ?? (object)DBNull.Value)
                .AddField("last_load_time", Type.GetType("System.DateTime"), x => x.LastLoadTime ?? (object)DBNull.Value)
                .BulkInsertObjects(items, transaction);
        }

        private void UpdateTableImportStatistics(int databaseId, ObjectForBasicStatistics item,
            DbTransaction transaction = null)
        {
            // The method's own MethodBase is what GetCommand receives, so renaming this method
            // changes its input. Unlike the bulk path, the parameter values here are passed as
            // they are, with no DBNull conversion in this method.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("DATABASE_ID", databaseId)
                .AddParameter("TABLE_ID", item.TableId)
                .AddParameter("STATS_SOURCE", item.StatSource)
                .AddParameter("STATS_ROW_COUNT", item.RowCount)
                .AddParameter("STATS_ROW_COUNT_FILTERED", item.StatsRowCountFiltered)
                .AddParameter("STATS_DATETIME", item.StatsDatetime)
                .AddParameter("STATS_WHERE_FILTER", item.StatsWhereFilter)
                .AddParameter("LAST_QUERY_DATETIME", item.LastQueryDateTime)
                .AddParameter("NUMBER_OF_USER_QUERIES", item.NumberOfUserQueries)
                .AddParameter("LAST_USER_UPDATE", item.LastUserUpdate)
                .AddParameter("NUMBER_OF_USER_UPDATES", item.NumberOfUserUpdates)
                .AddParameter("LAST_LOAD_TIME", item.LastLoadTime)
                .ExecuteNonQueryManaged();
        }
    }
}
