/*
 * Produces the column expression to place in a generated query for a given database type. The
 * overload taking a shared database type converts it to a profiling type and passes it to the
 * four-argument version. BigQuery joins a non-blank path and the name with a dot, Oracle wraps RAW
 * columns in RAWTOHEX, and other types use the bare name.
 */
using Brivitro.DataSources.Common.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.DataSources.Common.Helpers
{
    public static class ColumnNameBuilder
    {
        private const string RAW = "RAW";
        private const string RAWTOHEX = "RAWTOHEX";

        public static string GetColumnQueryName(string columnName, string columnPath, string columnDataType, SharedDatabaseTypeEnum.DatabaseType databaseType)
        {
            return GetColumnQueryName(columnName, columnPath, columnDataType, ProfilingDatabaseTypeEnum.GetProfilingDatabaseTypeEnum(databaseType));
        }

        public static string GetColumnQueryName(string columnName, string columnPath, ProfilingDatabaseTypeEnum.ProfilingDatabaseType profilingDatabaseType)
        {
            string fullColumnName;

            // Unlike the overload that takes a data type, this one gives Oracle RAW columns no
            // conversion.
            if (profilingDatabaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.GoogleBigQuery)  
                fullColumnName = string.IsNullOrWhiteSpace(columnPath) ? columnName : $"{columnPath}.{columnName}";
            else
                fullColumnName = columnName;

            return fullColumnName;
        }

        public static string GetColumnQueryName(string columnName, string columnPath, string columnDataType, ProfilingDatabaseTypeEnum.ProfilingDatabaseType profilingDatabaseType)
        {
            string fullColumnName;

            switch (profilingDatabaseType)
            {
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Oracle:
                    // For example, column ID of type RAW gives RAWTOHEX(ID) AS ID, so the result
                    // keeps the original name as its alias; the type match is exact and
                    // case-sensitive.
                    fullColumnName = columnDataType == RAW ? $"{RAWTOHEX}({columnName}) AS {columnName}" : columnName;
                    break;
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.GoogleBigQuery:
                    // For example, path a.b and column c give a.b.c.
                    fullColumnName = string.IsNullOrWhiteSpace(columnPath) ? columnName : $"{columnPath}.{columnName}";
                    break;
                default:
                    fullColumnName = columnName;
                    break;
            }

            return fullColumnName;
        }
    }
}
