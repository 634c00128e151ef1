/*
 * Reads Unity Catalog lineage for a table and its columns by blocking on the async client calls.
 * Forbidden and not-found responses are treated as "no lineage", while any other error propagates.
 * Table upstreams are cached per full table name for the life of the container, so repeated
 * lookups cost one API call. Column lineage is fetched fresh on every call.
 */
using System.Collections.Generic;
using Microsoft.Azure.Databricks.Client;
using Microsoft.Azure.Databricks.Client.Models.UnityCatalog;
using System;
using System.Net;
using Brivitro.Helpers.Extensions;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.App.Data.Databricks
{
    internal class DatabricksDataLineageContainer
    {
        /// <summary>
        /// Only non-null upstream results are stored, so a table whose lineage comes back without
        /// upstreams is queried again on each call.
        /// </summary>
        private readonly Dictionary<string, IEnumerable<ObjectsLineageStream>> tablesUpstreams = new();

        internal IEnumerable<ObjectsLineageStream> GetLineageForTable(string fullTableName,
            DatabricksClient databricksClient)
        {
            try
            {
                if (!tablesUpstreams.TryGetValue(fullTableName, out var result))
                {
                    // GetAwaiter().GetResult() rethrows the client's exception unwrapped, so the
                    // filter below can match ClientApiException directly.
                    var tableLineage = Task.Run(() =>
                        databricksClient.UnityCatalog.Lineage.GetTablesLineage(fullTableName, true)
                    ).GetAwaiter().GetResult();

                    if (tableLineage?.Upstreams is null)
                    {
                        result = [];
                    }
                    else
                    {
                        result = tableLineage.Upstreams;
                        // Add cannot hit a duplicate key because TryGetValue just missed.
                        tablesUpstreams.Add(fullTableName, tableLineage.Upstreams);
                    }
                }

                return result;
            }
            catch (Exception ex) when (ex is ClientApiException { StatusCode: HttpStatusCode.Forbidden or HttpStatusCode.NotFound })
            {
                return [];
            }
        }

        /// <summary>
        /// Returns only columns that have at least one upstream column. A 403 or 404 on one column
        /// skips just that column, while any other error aborts the whole loop.
        /// </summary>
        internal Dictionary<string, List<ColumnInfo>> GetLineageForTableColumns(string fullTableName,
            IEnumerable<string> columnNames, DatabricksClient databricksClient)
        {
            // A null or empty list returns an empty map without any API call.
            if (columnNames.IsNullOrEmpty())
            {
                return new Dictionary<string, List<ColumnInfo>>();
            }

            var result = new Dictionary<string, List<ColumnInfo>>();
            foreach (var columnName in columnNames)
            {
                try
                {
                    var columnLineage = Task.Run(() =>
                        databricksClient.UnityCatalog.Lineage.GetColumnsLineage(fullTableName, columnName)
                        ).GetAwaiter().GetResult();
                    var upstreamColumns = columnLineage?.UpstreamColumns?.ToList();

                    if (upstreamColumns.IsNullOrEmpty())
                    {
                        continue;
                    }

                    // A repeated column name overwrites its earlier entry, so the last lookup
                    // wins.
                    result[columnName] = upstreamColumns;
                }
                catch (Exception ex) when (ex is ClientApiException { StatusCode: HttpStatusCode.Forbidden or HttpStatusCode.NotFound })
                {
                    continue;
                }
            }

            return result;
        }
    }
}
