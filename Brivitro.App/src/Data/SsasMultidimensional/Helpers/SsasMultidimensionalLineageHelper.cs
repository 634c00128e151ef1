/*
 * Pairs synchronized object rows with the Analysis Services dimensions, cubes and data source view
 * tables that feed data lineage, and builds the lineage rows that link them. Every lookup returns
 * an empty dictionary on null input and leaves out rows that match nothing. The other helpers
 * create process rows and column-flow rows, match a data source view's connection to documented
 * databases, find tables by name, and collect the table references bound to dimension attributes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.SsasMultidimensional.Model;
using Brivitro.App.Data.SsasMultidimensional.Settings;
using Brivitro.Import.Models;
using Brivitro.Log.Error;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using Microsoft.AnalysisServices;

namespace Brivitro.App.Data.SsasMultidimensional.Helpers
{
    public class SsasMultidimensionalLineageHelper
    {
        #region Dimensions
        /// <summary>
        /// Keys are the rows whose object type string is in
        /// ObjectTypesWhichSupportEasyColumnUsageLineage and whose Name equals a dimension name
        /// exactly, with case counting. If that setting is null, `?.Contains` yields null, the `==
        /// true` test fails and the result is empty. Grouping by row keeps a single entry when the
        /// same row appears more than once.
        /// </summary>
        public static Dictionary<ObjectRow, Dimension> GetDimensionsForLineage(Database database, List<ObjectRow> tablesToSynchronize)
        {
            if (database is null || tablesToSynchronize is null)
            {
                return new Dictionary<ObjectRow, Dimension>();
            }

            return tablesToSynchronize.Select(tableRow => new
            {
                Key = tableRow,
                Value = SsasMultidimensionalMicrosoftSettings.CurrentSettings.ObjectTypesWhichSupportEasyColumnUsageLineage?.Contains(tableRow.ObjectTypeValue?.ToString() ?? "") == true
                ? database.Dimensions?.OfType<Dimension>().FirstOrDefault(x => x.Name == tableRow.Name)
                : null
            })
            .Where(x => x.Value != null)
            .GroupBy(x => x.Key)
            .ToDictionary(g => g.Key, g => g.FirstOrDefault().Value);
        }

        #endregion

        #region DataSources
        /// <summary>
        /// For each row, gathers every table in every data source view whose name from GetTableName
        /// equals the row Name, compared ordinally with case counting, keyed by its view. If one
        /// view holds several matching tables, only the first is kept for that view. For example, a
        /// row "Customer" matching a table in views A and B yields {A: table, B: table}.
        /// </summary>
        public static Dictionary<ObjectRow, Dictionary<DataSourceView, DataTable>> GetDatasourcesForLineage(Database database, List<ObjectRow> tablesToSynchronize)
        {
            if (database is null || tablesToSynchronize is null)
            {
                return new Dictionary<ObjectRow, Dictionary<DataSourceView, DataTable>>();
            }

            return tablesToSynchronize
                .SelectMany(tableRow => database.DataSourceViews.OfType<DataSourceView>().SelectMany(dsv => dsv.Schema.DefaultViewManager.DataSet.Tables.OfType<DataTable>()
                .Where(dt => string.Equals(SsasMultidimensionalHelper.GetTableName(dt), tableRow.Name)).Select(dt => new
                {
                    Key = tableRow,
                    Value = new Dictionary<DataSourceView, DataTable>()
                    {
                        { dsv, dt }
                    }
                })))
                .Where(x => x.Value != null)
                .GroupBy(x => x.Key)
                .ToDictionary(grp => grp.Key, grp => grp.SelectMany(x => x.Value)
                    .GroupBy(kv => kv.Key)
                    .ToDictionary(kvgrp => kvgrp.Key, kvgrp => kvgrp.FirstOrDefault().Value)
                );
        }

        #endregion

        #region DataLineageHelpers
        /// <summary>
        /// Builds a system-sourced, newly inserted flow from a data source column (inflow) to a
        /// model column (outflow) under the given process, and copies the process's lineage source.
        /// The outflow type is always "COLUMN". Returns null when any argument is null.
        /// </summary>
        public static DataLineageColumnsFlowRow CreateDatLineageColumnRowFlow(DataProcessRow dataProcess,
            DataFlowRow inDataFlow,
            DataFlowRow outDataFlow,
            ColumnRowSummary columnRow,
            ColumnObject columnDatasource)
        {
            if (dataProcess == null || inDataFlow == null || outDataFlow == null || columnRow == null || columnDatasource == null)
                return null;

            return new DataLineageColumnsFlowRow(null)
            {
                RowState = ManagingRowsEnum.ManagingRows.Inserted,
                InflowColumnName = columnDatasource.Name,
                OutflowColumnName = columnRow.Name,
                ProcessRow = dataProcess,
                InflowColumnType = columnDatasource.ItemType,
                OutflowColumnType = "COLUMN",
                Source = UserTypeEnum.UserType.System,
                LineageSource = dataProcess.LineageSource,
                InflowRow = inDataFlow,
                OutflowRow = outDataFlow,
                InflowColumnId = columnDatasource.ColumnId,
                OutflowColumnId = columnRow.Id
            };
        }

        /// <summary>
        /// Keeps the documentation databases whose Host equals the view's Data Source and whose
        /// Name equals its Initial Catalog, both compared exactly. For example, "Data
        /// Source=srv1;Initial Catalog=Sales" matches Host "srv1" with Name "Sales" but not
        /// "SALES". When parsing yields nulls, the non-null checks exclude every entry.
        /// </summary>
        public static List<DocumentationObject> GetMatchingDocumentationObjects(DataSourceView? databaseTable, List<DocumentationObject> databases)
        {
            if (databaseTable is null || databases is null)
            {
                return new List<DocumentationObject>();
            }
            (var dataSource, var initialCatalog) = ParseConnectionString(databaseTable.DataSource.ConnectionString);

            return databases
                .Where(database =>
                    database.Name != null &&
                    database.Host != null &&
                    database.Host == dataSource &&
                    database.Name == initialCatalog)
                .ToList();
        }

        /// <summary>
        /// The generic DbConnectionStringBuilder ignores case in key lookup but knows no synonyms,
        /// so "Server=x;Database=y" gives (null, null), just like a string that lacks either key.
        /// </summary>
        public static (string? dataSource, string? initialCatalog) ParseConnectionString(string connectionString)
        {
            try
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
                if (!builder.ContainsKey("Data Source") || !builder.ContainsKey("Initial Catalog"))
                {
                    return (null, null);
                }
                var dataSource = builder["Data Source"] as string;
                var initialCatalog = builder["Initial Catalog"] as string;

                return (dataSource, initialCatalog);
            }
            catch (ArgumentException ex)
            {
                // A malformed connection string raises ArgumentException; it is logged and
                // returned as an unparsable pair instead of being rethrown.
                ErrorLog.WriteExecutionLog(Environment.NewLine + "Exception message : " + ex.Message);
                return (null, null);
            }
        }

        /// <summary>
        /// Produces a system process row named after the synchronized object, which is also its
        /// parent, with an empty parent schema and the object type converted through
        /// SharedObjectTypeEnum. Returns null without a row or a database id.
        /// </summary>
        public static DataProcessRow CreateDataProcessRow(ObjectRow synchronizeTable, LineageSourceEnum.LineageSource lineageSource)
        {
            if (synchronizeTable == null || synchronizeTable.DatabaseId == null)
                return null;

            var objectType = SharedObjectTypeEnum.StringToType(synchronizeTable.ObjectTypeValue.Value.ToString());

            return new DataProcessRow()
            {
                Name = synchronizeTable.Name,
                ParentName = synchronizeTable.Name,
                ParentSchema = string.Empty,
                ParentId = synchronizeTable.ObjectId,
                ParentObjectType = objectType,
                Source = UserTypeEnum.UserType.System,
                LineageSource = lineageSource,
                DatabaseId = (synchronizeTable.DatabaseId ?? 0)
            };
        }

        /// <summary>
        /// A case-insensitive name match wins. Only when there is none is Schema + "_" + Name
        /// tried, so "dbo_Customer" resolves to table Customer in schema dbo unless a table is
        /// literally named "dbo_Customer".
        /// </summary>
        public static TableObject FindTableOrView(List<TableObject> tables, string tableName)
        {
            if (tables == null || string.IsNullOrEmpty(tableName))
                return null;

            var matchingTable = tables.FirstOrDefault(t =>
               t.Name != null && t.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase));

            var matchingWithSchema = tables.FirstOrDefault(t =>
                 t.Name != null && (t.Schema + "_" + t.Name).Equals(tableName, StringComparison.OrdinalIgnoreCase));

            if (matchingTable == null)
            {
                matchingTable = matchingWithSchema;
            }

            return matchingTable;
        }

        /// <summary>
        /// Collects "DataSourceViewName.TableID" for every key column bound through a
        /// ColumnBinding, and the set drops duplicates. The entries are table IDs, not column
        /// names.
        /// </summary>
        public static HashSet<string> GetColumnSourcesNames(Dimension databaseTable)
        {
            var result = new HashSet<string>();

            if (databaseTable?.Attributes == null)
            {
                return result;
            }

            foreach (DimensionAttribute attribute in databaseTable.Attributes)
            {
                // An attribute with null KeyColumns ends the scan and returns only what was
                // collected from earlier attributes.
                if (attribute?.KeyColumns == null)
                {
                    return result;
                }

                foreach (DataItem keyColumn in attribute.KeyColumns)
                {
                    if (keyColumn.Source is ColumnBinding columnBinding)
                    {
                        result.Add(databaseTable.DataSourceView.Name + "." + columnBinding.TableID);
                    }
                }
            }

            return result;
        }

        #endregion

        #region Cubes
        /// <summary>
        /// Works like GetDimensionsForLineage but for cubes, with the same settings list, exact
        /// name match and one entry per distinct row.
        /// </summary>
        internal static Dictionary<ObjectRow, Cube> GetCubesForLineage(Database database, List<ObjectRow> tablesToSynchronize)
        {
            if (database is null || tablesToSynchronize is null)
            {
                return new Dictionary<ObjectRow, Cube>();
            }

            return tablesToSynchronize.Select(tableRow => new
            {
                Key = tableRow,
                Value = SsasMultidimensionalMicrosoftSettings.CurrentSettings.ObjectTypesWhichSupportEasyColumnUsageLineage?.Contains(tableRow.ObjectTypeValue?.ToString() ?? "") == true
                ? database.Cubes?.OfType<Cube>().FirstOrDefault(x => x.Name == tableRow.Name)
                : null
            })
            .Where(x => x.Value != null)
            .GroupBy(x => x.Key)
            .ToDictionary(g => g.Key, g => g.FirstOrDefault().Value);
        }
        #endregion
    }
}
