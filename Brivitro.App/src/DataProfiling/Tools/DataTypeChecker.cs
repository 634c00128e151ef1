using System;
using System.Collections.Generic;
using Brivitro.DataSources.Common.Enums;

namespace Brivitro.App.DataProfiling.Tools
{
    /// <summary>
    /// Which column data types the data profiler cannot profile. The profiler counts distinct
    /// values, groups values and compares them (DataProfiler.GetColumnProfiledDataModelAsync) on the
    /// column as it is, so a type the source cannot group or compare directly cannot be profiled.
    /// </summary>
    public static class DataTypeChecker
    {
        /// <summary>
        /// Binary, large-object and spatial types: no dialect groups or compares their values.
        /// </summary>
        private static readonly HashSet<string> notSupportedTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "binary", "varbinary", "blob", "tinyblob", "mediumblob", "longblob", "bytea", "image",
            "geometry", "geography"
        };

        /// <summary>
        /// SQL Server dialects: the types its commands must convert to VARCHAR before grouping or
        /// comparing them (see the SQL Server PKFKCommandsSet), which the profiler does not do.
        /// </summary>
        private static readonly HashSet<string> notSupportedSqlServerTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "xml", "image", "text", "ntext", "geography", "hierarchyid", "geometry"
        };

        /// <summary>
        /// Oracle: the types that can be neither grouped nor compared (see the Oracle PKFKCommandsSet).
        /// </summary>
        private static readonly HashSet<string> notSupportedOracleTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "clob", "blob", "bfile", "nclob", "raw", "long raw", "urowid", "long"
        };

        /// <summary>
        /// Whether a column of the data type (without its length, e.g. "varchar") cannot be profiled
        /// on the given profiling dialect. An unknown or empty type is not refused here.
        /// </summary>
        public static bool TypeIsNotSupportedForProfiling(string dataTypeWithoutLength,
            ProfilingDatabaseTypeEnum.ProfilingDatabaseType profilingDatabaseType)
        {
            if (string.IsNullOrWhiteSpace(dataTypeWithoutLength))
            {
                return false;
            }

            string dataType = dataTypeWithoutLength.Trim();
            int bracket = dataType.IndexOf('(');
            if (bracket > 0)
            {
                dataType = dataType.Substring(0, bracket).Trim();
            }

            if (notSupportedTypes.Contains(dataType))
            {
                return true;
            }

            switch (profilingDatabaseType)
            {
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.SqlServer:
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.AzureSqlDataWarehouse:
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.MsFabricDataWarehouse:
                    return notSupportedSqlServerTypes.Contains(dataType);
                case ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Oracle:
                    return notSupportedOracleTypes.Contains(dataType);
                default:
                    return false;
            }
        }
    }
}
