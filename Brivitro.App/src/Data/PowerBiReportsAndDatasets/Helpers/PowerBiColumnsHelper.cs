using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Helpers.Extensions;
using Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI;
using Microsoft.PowerBI.Api.Models;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers
{
    using Columns = Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI.Columns;
    public static class PowerBiColumnsHelper
    {
        /// <summary>
        /// Besides copying fields, it renames two: IsIdentity becomes IsKey and ComputedFormula
        /// becomes Expression.
        /// </summary>
        public static Columns CastSSASColumn(ColumnRow column)
        {
            return new Columns
            {
                ExplicitName = column.Name,
                DataType = column.DataType,
                ObjectSubtype = column.ObjectSubtype,
                IsNullable = column.Nullable,
                IsKey = column.IsIdentity,
                Expression = column.ComputedFormula,
                Description = column.Description
            };
        }

        /// <summary>
        /// Returns true at the first datasource whose type equals "AnalysisServices" exactly, which
        /// is an ordinal, case-sensitive match; a null argument or no match gives false.
        /// </summary>
        public static bool CheckSSASDatasource(Datasources datasources)
        {
            if (datasources == null)
            {
                return false;
            }

            foreach (Datasource datasource in datasources.Value)
            {
                if (datasource.DatasourceType != null && datasource.DatasourceType.Equals("AnalysisServices"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Missing or empty names count as skipped; otherwise a name is skipped when it contains
        /// either marker in any letter case.
        /// </summary>
        public static bool IsSkipTable(string tableName)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                return true;
            }

            return tableName.Contains("DateTableTemplate_", StringComparison.OrdinalIgnoreCase)
                   || tableName.Contains("LocalDateTable_", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Uses only the last column: the text before its first dot, or the whole name if there is
        /// no dot, so "Sales.Amount" gives "Sales". A null list, empty list or null last name gives
        /// an empty string.
        /// </summary>
        public static string ExtractTableName(List<Columns> listColumns)
        {
            if (listColumns == null)
            {
                return string.Empty;
            }

            Columns lastColumn = listColumns.LastOrDefault();
            if (lastColumn?.ExplicitName == null)
            {
                return string.Empty;
            }

            string lastColumnName = lastColumn.ExplicitName;
            if (!lastColumnName.Contains('.'))
            {
                return lastColumnName;
            }

            return lastColumnName.Substring(0, lastColumnName.IndexOf('.'));
        }

        /// <summary>
        /// True only when every named column contains "RowNumber" or starts with the base taken
        /// from the last column. With base "Sales", "Sales.Qty" passes and "Cust.Id" makes it
        /// false, but "SalesOrder.Id" also passes the prefix test. Null or empty lists give false.
        /// </summary>
        public static bool CheckColumnNames(List<Columns> listColumns)
        {
            if (listColumns.IsNullOrEmpty())
            {
                return false;
            }

            Columns lastColumn = listColumns.LastOrDefault();
            if (lastColumn.ExplicitName == null)
            {
                return false;
            }

            string tableNameBase = lastColumn.ExplicitName;
            if (tableNameBase.Contains('.'))
            {
                tableNameBase = tableNameBase.Substring(0, tableNameBase.IndexOf('.'));
            }

            foreach (Columns column in listColumns)
            {
                if (column.ExplicitName != null
                    && !column.ExplicitName.Contains("RowNumber")
                    && !column.ExplicitName.StartsWith(tableNameBase))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
