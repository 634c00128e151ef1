using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Import.DataLake
{
    /// <summary>
    /// The file formats a data lake or file import reads.
    /// </summary>
    public class DataLakeTypeEnum
    {
        public enum DataLakeType
        {
            JSON,
            CSV,
            XML,
            AVRO,
            PARQUET,
            ORC,
            DELTA,
            EXCEL
        }

        public static IEnumerable<DataLakeType> GetDataLakeTypes()
        {
            return Enum.GetValues(typeof(DataLakeType)).Cast<DataLakeType>();
        }

        /// <summary>
        /// Whether the code (a structure's type or subtype code, e.g. "JSON") names a data lake
        /// format; case is ignored.
        /// </summary>
        public static bool IsDataLake(string dataLakeType)
        {
            return !string.IsNullOrWhiteSpace(dataLakeType)
                && Enum.TryParse(dataLakeType.Trim(), true, out DataLakeType _);
        }

        /// <summary>
        /// Reads a format code, ignoring case; a code that names no format throws
        /// ArgumentException.
        /// </summary>
        public static DataLakeType StringToType(string dataLakeType)
        {
            if (!string.IsNullOrWhiteSpace(dataLakeType) && Enum.TryParse(dataLakeType.Trim(), true, out DataLakeType type))
            {
                return type;
            }
            throw new ArgumentException("dataLakeType");
        }

        public static string GetDisplayName(DataLakeType dataLakeType)
        {
            switch (dataLakeType)
            {
                case DataLakeType.AVRO:
                    return "Avro";
                case DataLakeType.PARQUET:
                    return "Parquet";
                case DataLakeType.DELTA:
                    return "Delta Lake";
                case DataLakeType.EXCEL:
                    return "Excel";
                default:
                    return dataLakeType.ToString();
            }
        }

        /// <summary>
        /// Only the text formats can be pasted as text.
        /// </summary>
        public static bool IsVisibleInPasteMode(DataLakeType dataLakeType)
        {
            return dataLakeType == DataLakeType.JSON
                || dataLakeType == DataLakeType.CSV
                || dataLakeType == DataLakeType.XML;
        }
    }
}
