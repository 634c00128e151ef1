/*
 * Builds the lists of data lake file types offered for selection and picks the icon resource for
 * each type. Each list method wraps values from DataLakeTypeEnum.GetDataLakeTypes in
 * DataLakeTypeObject and sorts them by DisplayName. The methods differ only in which types they
 * leave out.
 */
using Brivitro.Resources;
using System;
using System.Linq;

namespace Brivitro.App.Import.DataLake
{
    public static class DataLakeHelper
    {
        /// <summary>
        /// Covers JSON, CSV, XML, AVRO, PARQUET, ORC, DELTA and EXCEL. Any other value throws
        /// ArgumentException, so a type added to the enum also needs a case here.
        /// </summary>
        public static System.Drawing.Image GetImage(DataLakeTypeEnum.DataLakeType dataLakeType)
        {
            switch (dataLakeType)
            {
                case DataLakeTypeEnum.DataLakeType.JSON:
                    return Brivitro.Resources.Resources.json_color_16;
                case DataLakeTypeEnum.DataLakeType.CSV:
                    return Brivitro.Resources.Resources.csv_color_16;
                case DataLakeTypeEnum.DataLakeType.XML:
                    return Brivitro.Resources.Resources.xml_color_16;
                case DataLakeTypeEnum.DataLakeType.AVRO:
                    return Brivitro.Resources.Resources.avro_color_16;
                case DataLakeTypeEnum.DataLakeType.PARQUET:
                    return Brivitro.Resources.Resources.parquet_color_16;
                case DataLakeTypeEnum.DataLakeType.ORC:
                    return Brivitro.Resources.Resources.orc_color_16;
                case DataLakeTypeEnum.DataLakeType.DELTA:
                    return Brivitro.Resources.Resources.delta_color_16;
                case DataLakeTypeEnum.DataLakeType.EXCEL:
                    return Brivitro.Resources.Resources.excel_color_16;
                default:
                    throw new ArgumentException("dataLakeType");
            }
        }

        /// <summary>
        /// Sorting comes after wrapping because the sort key, DisplayName, belongs to
        /// DataLakeTypeObject.
        /// </summary>
        public static DataLakeTypeObject[] GetDataLakeTypeObjects()
        {
            return DataLakeTypeEnum.GetDataLakeTypes()
                .Select(x => new DataLakeTypeObject(x))
                .OrderBy(x => x.DisplayName)
                .ToArray();
        }

        /// <summary>
        /// Drops Parquet, ORC and Delta from the sorted list. Filtering after OrderBy keeps the
        /// same relative order that filtering first would give.
        /// </summary>
        public static DataLakeTypeObject[] GetDataLakeTypeObjectsForFtpSftp()
        {
            return DataLakeTypeEnum.GetDataLakeTypes()
                .Select(x => new DataLakeTypeObject(x))
                .OrderBy(x => x.DisplayName)
                .Where(x => x.Value != Brivitro.App.Import.DataLake.DataLakeTypeEnum.DataLakeType.PARQUET && x.Value != Brivitro.App.Import.DataLake.DataLakeTypeEnum.DataLakeType.ORC && x.Value != Brivitro.App.Import.DataLake.DataLakeTypeEnum.DataLakeType.DELTA)
                .ToArray();
        }

        /// <summary>
        /// Filters on the raw enum value through IsVisibleInPasteMode before wrapping, then sorts
        /// the remaining objects by display name.
        /// </summary>
        public static DataLakeTypeObject[] GetDataLakePasteTypeObjects()
        {
            return DataLakeTypeEnum.GetDataLakeTypes()
                .Where(x => DataLakeTypeEnum.IsVisibleInPasteMode(x))
                .Select(x => new DataLakeTypeObject(x)).OrderBy(x => x.DisplayName)
                .ToArray();
        }
    }
}
