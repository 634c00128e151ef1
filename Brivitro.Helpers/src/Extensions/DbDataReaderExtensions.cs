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
        /// Like Field, but a column the row does not have (names compared without regard to case)
        /// gives default(T) too.
        /// </summary>
        public static T FieldOrDefault<T>(this DbDataReader dbDataReader, string columnName)
        {
            for (int i = 0; i < dbDataReader.FieldCount; i++)
            {
                if (string.Equals(dbDataReader.GetName(i), columnName, StringComparison.OrdinalIgnoreCase))
                    return dbDataReader[i].ConvertValue<T>();
            }
            return default;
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
