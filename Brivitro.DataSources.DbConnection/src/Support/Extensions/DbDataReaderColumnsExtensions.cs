/*
 * Returns the upper-case column name, for example "ID" for "id", when the reader's type is named
 * "SnowflakeDbDataReader" and it has that exact column. Otherwise the name is returned unchanged.
 */
using System;
using System.Data.Common;
using Brivitro.Helpers.Extensions;

namespace Brivitro.DataSources.DbConnection.Support.Extensions
{
    public static class DbDataReaderColumnsExtensions
    {
        public static string GetColumnName(this DbDataReader dbDataReader, string columnName)
        {
            if (dbDataReader.GetType()?.Name == "SnowflakeDbDataReader")
            {
                if (dbDataReader.HasColumnCaseSensitive(columnName.ToUpper()))
                    return columnName.ToUpper();
                else return columnName;
            }
            else return columnName;
        }
    }
}
