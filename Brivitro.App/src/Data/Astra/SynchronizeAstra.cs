/*
 * Reads the server clock and column metadata from a Cassandra database, using the connection
 * helper inherited from the Cassandra synchronizer. GetServerTime makes two round trips: it asks
 * the server for a time-based UUID from now(), then has the server turn that UUID into a
 * timestamp. Either step yielding no value gives null. GetColumns runs a caller-supplied query,
 * keeps rows for tables not filtered out, repairs missing or clashing positions, then renumbers
 * each requested table's or view's columns in key order. Any exception goes to the exception
 * handler and yields a failed result.
 */
using Brivitro.App.Data.Cassandra;
using System;
using System.Collections.Generic;
using System.Linq;
using Cassandra;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Extensions;
using Brivitro.Shared.Enums;
using Brivitro.Import.Models;

namespace Brivitro.App.Data.Astra
{
    class SynchronizeAstra : SynchronizeCassandra
    {
        public SynchronizeAstra(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        public override DateTime? GetServerTime()
        {
            var cassandra = CommandsWithTimeout.Cassandra(SynchronizeParameters.ImportDatabaseRow.Connection);
            // get uuid row
            string query = @"SELECT now() AS ""uuid""
FROM system.local;";
            // The read timeout is given in milliseconds, so the Timeout value is multiplied by
            // 1000 on the assumption that it holds seconds.
            var uuidRow = cassandra.Execute(new SimpleStatement(query).SetReadTimeoutMillis(CommandsWithTimeout.Timeout * 1000)).FirstOrDefault();
            if (uuidRow == null || uuidRow.GetColumn("uuid") == null || String.IsNullOrEmpty(uuidRow["uuid"].ToString()))
            {
                return null;
            }

            // The UUID from the first query is written into the query text. dateof extracts its
            // embedded timestamp, and FirstOrDefault keeps only one row of the keyspaces table
            // that serves as the FROM source.
            query = $@"SELECT CAST(dateof({uuidRow["uuid"]}) as TIMESTAMP) AS ""date""
FROM system_schema.keyspaces;";
            var row = cassandra.Execute(new SimpleStatement(query).SetReadTimeoutMillis(CommandsWithTimeout.Timeout * 1000)).FirstOrDefault();
            if (row == null || row.GetColumn("date") == null || String.IsNullOrEmpty(row["date"].ToString()))
            {
                return null;
            }
            // The round trip through a fixed format drops fractional seconds, so 12:30:45.678
            // becomes 12:30:45. Convert.ToDateTime parses with the current culture.
            return DateTime.ParseExact(Convert.ToDateTime(row["date"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"), "yyyy-MM-dd HH:mm:ss",
                        System.Globalization.CultureInfo.InvariantCulture);
        }

        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var result = new List<ColumnSynchronizationObject>();
            try
            {
                using (RowSet rowset = CommandsWithTimeout.Cassandra(SynchronizeParameters.ImportDatabaseRow.Connection).Execute(new SimpleStatement(query)))
                {
                    foreach (var row in rowset)
                    {
                        // A row is skipped only when its table is filtered out both as a table and
                        // as a view. Excluding it under only one of the two types keeps it.
                        if (SynchronizeParameters.IsObjectFilteredOut(row.Field<string>("table_name"), FilterObjectTypeEnum.FilterObjectType.Table)
                                && SynchronizeParameters.IsObjectFilteredOut(row.Field<string>("table_name"), FilterObjectTypeEnum.FilterObjectType.View))
                        {
                            continue;
                        }

                        var synchronizationColumn = new ColumnSynchronizationObject(row);
                        var columnWithUsedPosition = result.FirstOrDefault(c => c.TableName == synchronizationColumn.TableName
                            && c.Position == synchronizationColumn.Position);
                        // A position below 1, or one already taken by the same table name, is
                        // replaced by the smallest free positive number. For example, if {1, 2, 4}
                        // are used, the column gets 3.
                        if (synchronizationColumn.Position < 1 || columnWithUsedPosition != null)
                        {
                            var usedPositions = result
                                .Where(c => c.TableName == synchronizationColumn.TableName)
                                .Select(c => c.Position.Value)
                                .ToList();
                            synchronizationColumn.Position = Enumerable.Range(1, int.MaxValue).Except(usedPositions).FirstOrDefault();
                        }
                        result.Add(synchronizationColumn);
                    }

                    // Columns are matched on name, schema and database. Objects of other types
                    // keep the positions set above.
                    foreach (var table in objectsToSynchronize.Where(x => x.Type == SharedObjectTypeEnum.ObjectType.Table || x.Type == SharedObjectTypeEnum.ObjectType.View))
                    {
                        // change order of columns to match the database order
                        var columnsForOrdering = result.Where(x => x.TableName == table.Name
                            && x.TableSchema == table.Schema
                            && x.DatabaseName == table.DatabaseName).ToList();
                        var partitionKeys = columnsForOrdering.Where(x => x.ConstraintType == "partition_key").ToList().OrderBy(x => x.Position);
                        var clusteringKeys = columnsForOrdering.Where(x => x.ConstraintType == "clustering").ToList().OrderBy(x => x.Position);
                        // Regular columns are ordered alphabetically by name, not by their
                        // reported position.
                        var regulars = columnsForOrdering.Where(x => x.ConstraintType == "regular").ToList().OrderBy(x => x.Name);
                        var columnsOrder = new List<IOrderedEnumerable<ColumnSynchronizationObject>>
                    {
                        partitionKeys,
                        clusteringKeys,
                        regulars
                    };

                        // Numbering restarts at 1 for each table. For example, two partition keys,
                        // one clustering key and two regular columns get 1–2, 3 and 4–5. Columns
                        // with any other constraint type are not renumbered.
                        int index = 1;
                        foreach (var order in columnsOrder)
                        {
                            foreach (var column in order)
                            {
                                column.Position = index;
                                index++;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // If ExceptionHandler is null, the error goes unreported. Columns gathered before
                // the failure are discarded.
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return new ColumnsSynchronizationResult(false);
            }

            return new ColumnsSynchronizationResult(true, result);
        }
    }
}
