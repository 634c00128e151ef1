using System;
using System.Data.Common;

namespace Brivitro.Helpers.Extensions
{
    public static class DbDataReaderExtensions
    {
        /// <summary>
        /// Reads the named column of the current row as T; a database NULL gives default(T).
        /// </summary>
        public static T Field<T>(this DbDataReader dbDataReader, string columnName)
        {
            return dbDataReader[columnName].ConvertValue<T>();
        }

        /// <summary>
        /// Reads the column at the given ordinal of the current row as T; a database NULL gives default(T).
        /// </summary>
        public static T Field<T>(this DbDataReader dbDataReader, int ordinal)
        {
            return dbDataReader[ordinal].ConvertValue<T>();
        }

        /// <summary>
        /// Whether the reader has a column whose name matches exactly, case included.
        /// </summary>
        public static bool HasColumnCaseSensitive(this DbDataReader dbDataReader, string columnName)
        {
            for (int i = 0; i < dbDataReader.FieldCount; i++)
            {
                if (string.Equals(dbDataReader.GetName(i), columnName, StringComparison.Ordinal))
                    return true;
            }
            return false;
        }
    }
}
