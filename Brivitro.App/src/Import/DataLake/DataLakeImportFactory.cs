/*
 * Turns a data lake type into the import object that handles that format, building each import
 * with an object type. The object type defaults to Datalake when the caller does not give one.
 */
using System;
using Brivitro.Shared.Enums;
using Brivitro.App.Import.DataLake.Processing;

namespace Brivitro.App.Import.DataLake
{
    public static class DataLakeImportFactory
    {
        /// <summary>
        /// Gets specific import for given data lake type
        /// </summary>
        public static IDataLakeImport GetDataLakeImport(SharedObjectTypeEnum.ObjectType objectType, DataLakeTypeEnum.DataLakeType dataLakeType)
        {
            // Each of the eight types maps to its own import class constructed with objectType. A
            // value with no case throws NotSupportedException naming the type.
            switch (dataLakeType)
            {
                case DataLakeTypeEnum.DataLakeType.JSON:
                    return new JsonImport(objectType);
				case DataLakeTypeEnum.DataLakeType.CSV:
					return new CsvImport(objectType);
				case DataLakeTypeEnum.DataLakeType.AVRO:
					return new AvroImport(objectType);
				case DataLakeTypeEnum.DataLakeType.PARQUET:
					return new ParquetImport(objectType);
				case DataLakeTypeEnum.DataLakeType.ORC:
					return new OrcImport(objectType);
				case DataLakeTypeEnum.DataLakeType.EXCEL:
					return new ExcelImport(objectType);
				case DataLakeTypeEnum.DataLakeType.XML:
					return new XmlImport(objectType);
				case DataLakeTypeEnum.DataLakeType.DELTA:
					return new DeltaLakeImport(objectType);
				default:
                    throw new NotSupportedException($"Type \"{dataLakeType}\" is not supported.");
            }
        }
		/// <summary>
		/// Gets specific import for given data lake type
		/// </summary>
		public static IDataLakeImport GetDataLakeImport(DataLakeTypeEnum.DataLakeType dataLakeType)
		{
			// Overload that fixes the object type to Datalake and otherwise behaves the same.
			return GetDataLakeImport(SharedObjectTypeEnum.ObjectType.Datalake, dataLakeType);
		}
	}
}
