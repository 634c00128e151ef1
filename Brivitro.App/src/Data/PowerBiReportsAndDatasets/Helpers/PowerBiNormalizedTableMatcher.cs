using System;
using System.Collections.Generic;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Models;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers
{
    /// <summary>
    /// Provides fast normalized table lookup and matching logic for Power BI dataset tables,
    /// using a dictionary keyed by normalized names for efficient matching.
    /// </summary>
    public class PowerBiNormalizedTableMatcher
    {
        private readonly Dictionary<string, DatasourceNormalizedTable> normalizedNamesMap;
        private readonly List<DatasourceNormalizedTable> datasourceNormalizedTables;

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerBiNormalizedTableMatcher"/> class.
        /// Prepares normalized lookup map for datasource tables.
        /// </summary>
        /// <param name="datasourceTables">List of datasource tables from the database.</param>
        /// <param name="datasourceDatabase">Datasource database documentation object.</param>
        public PowerBiNormalizedTableMatcher(List<TableObject> datasourceTables, DocumentationObject datasourceDatabase)
        {
            var datasourceDatabaseName = datasourceDatabase?.Name ?? string.Empty;
            // Keys are case-insensitive, although the normalized keys are lowercase already.
            this.normalizedNamesMap = new Dictionary<string, DatasourceNormalizedTable>(StringComparer.OrdinalIgnoreCase);
            this.datasourceNormalizedTables = new List<DatasourceNormalizedTable>();

            if (datasourceTables == null)
                return;

            foreach (var table in datasourceTables)
            {
                // Each table gets four keys: name, schema+name, database+name and
                // database+schema+name. This lets "Orders", "dbo.Orders", "Db.Orders" or
                // "Db.dbo.Orders" from a query all resolve.
                var normalizedTable = new DatasourceNormalizedTable(
                    table,
                    PowerBiLineagesHelper.Normalize(table.Name),
                    PowerBiLineagesHelper.Normalize(table.Schema + table.Name),
                    PowerBiLineagesHelper.Normalize(datasourceDatabaseName + table.Name),
                    PowerBiLineagesHelper.Normalize(datasourceDatabaseName + table.Schema + table.Name));

                datasourceNormalizedTables.Add(normalizedTable);

                AddToMap(normalizedTable.DatasourceNormalizedName, normalizedTable);
                AddToMap(normalizedTable.DatasourceNormalizedFullName, normalizedTable);
                AddToMap(normalizedTable.DatasourceNormalizedDatabaseName, normalizedTable);
                AddToMap(normalizedTable.DatasourceNormalizedDatabaseNameFullName, normalizedTable);
            }
        }

        /// <summary>
        /// Adds a reference to the normalizedNamesMap if the key is not null or empty.
        /// </summary>
        /// <param name="key">Normalized name key.</param>
        /// <param name="table">Datasource normalized table object.</param>
        private void AddToMap(string key, DatasourceNormalizedTable table)
        {
            if (!string.IsNullOrEmpty(key))
            {
                // Overwrites existing keys, so when two tables share a normalized key the table
                // added later wins.
                this.normalizedNamesMap[key] = table;
            }
        }

        /// <summary>
        /// Finds a matching datasource normalized table by origin name, alternative table name or file name.
        /// </summary>
        /// <param name="originTableName">Origin table name to match.</param>
        /// <param name="tableName">Alternative table name to match.</param>
        /// <param name="fileName">Optional file name to match.</param>
        /// <returns>
        /// The matched <see cref="DatasourceNormalizedTable"/> if found, otherwise null.
        /// </returns>
        public DatasourceNormalizedTable FindMatchingTable(string originTableName, string tableName =null, string fileName = null)
        {
            // Order of precedence is origin name, then alternative table name, then file name; the
            // first hit is returned.
            if (string.IsNullOrEmpty(originTableName))
                return null;

            var normalizedNameWithDots = PowerBiLineagesHelper.NormalizeWithDots(originTableName);
            if (this.normalizedNamesMap.TryGetValue(normalizedNameWithDots, out var matchedTable))
            {
                return matchedTable;
            }

            if (!string.IsNullOrEmpty(tableName))
            {
                var normalizedNameWithDotsFromTableName = PowerBiLineagesHelper.NormalizeWithDots(tableName);
                if (this.normalizedNamesMap.TryGetValue(normalizedNameWithDotsFromTableName, out var matchedTableFromTableName))
                {
                    return matchedTableFromTableName;
                }
            }
            
            if (!string.IsNullOrEmpty(fileName))
            {
                // File names keep their dots, e.g. "sales.csv" gives "sales.csv", so they can only
                // match a key that also contains a dot.
                var normalizedFileName = PowerBiLineagesHelper.Normalize(fileName);
                if (this.normalizedNamesMap.TryGetValue(normalizedFileName, out var matchedTableFromFile))
                {
                    return matchedTableFromFile;
                }
            }
            
            return null;
        }
    }
}
