using System;
using System.Collections.Generic;
using System.IO;

namespace Brivitro.App.Import.DataLake
{
    /// <summary>
    /// Tells the data lake format of a file from its extension (or, for a folder, from its
    /// _delta_log folder).
    /// </summary>
    public static class DataLakeTypeDeterminer
    {
        private const string DELTA_LOG_FOLDER = "_delta_log";

        private static readonly Dictionary<string, DataLakeTypeEnum.DataLakeType> extensions =
            new Dictionary<string, DataLakeTypeEnum.DataLakeType>(StringComparer.OrdinalIgnoreCase)
            {
                { ".json", DataLakeTypeEnum.DataLakeType.JSON },
                { ".jsonl", DataLakeTypeEnum.DataLakeType.JSON },
                { ".csv", DataLakeTypeEnum.DataLakeType.CSV },
                { ".tsv", DataLakeTypeEnum.DataLakeType.CSV },
                { ".txt", DataLakeTypeEnum.DataLakeType.CSV },
                { ".xml", DataLakeTypeEnum.DataLakeType.XML },
                { ".avro", DataLakeTypeEnum.DataLakeType.AVRO },
                { ".parquet", DataLakeTypeEnum.DataLakeType.PARQUET },
                { ".orc", DataLakeTypeEnum.DataLakeType.ORC },
                { ".xlsx", DataLakeTypeEnum.DataLakeType.EXCEL },
                { ".xlsm", DataLakeTypeEnum.DataLakeType.EXCEL },
                { ".xlsb", DataLakeTypeEnum.DataLakeType.EXCEL },
                { ".xls", DataLakeTypeEnum.DataLakeType.EXCEL }
            };

        /// <summary>
        /// The format the path's extension names, a folder holding a _delta_log folder being a
        /// Delta Lake table; otherwise the fallback type (null when none is given). A path that
        /// cannot be read gives the fallback too, with the reason in exception.
        /// </summary>
        public static DataLakeTypeEnum.DataLakeType? DetermineTypeByFileExtension(string filePath, DataLakeTypeEnum.DataLakeType? fallbackType, out Exception exception)
        {
            exception = null;
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return fallbackType;
            }

            try
            {
                if (Directory.Exists(filePath))
                {
                    return Directory.Exists(Path.Combine(filePath, DELTA_LOG_FOLDER)) ? DataLakeTypeEnum.DataLakeType.DELTA : fallbackType;
                }

                return extensions.TryGetValue(Path.GetExtension(filePath), out var type) ? type : fallbackType;
            }
            catch (Exception e) when (e is ArgumentException || e is IOException || e is UnauthorizedAccessException)
            {
                exception = e;
                return fallbackType;
            }
        }
    }
}
