using System;
using System.Globalization;
using Cassandra;

namespace Brivitro.Model.Extensions
{
    public static class CassandraRowExtensions
    {
        /// <summary>
        /// Reads the named column of a Cassandra result row as T; a missing column or a null gives
        /// default(T).
        /// </summary>
        public static T Field<T>(this Row row, string columnName)
        {
            object value = row[columnName];
            if (value == null || value is DBNull)
            {
                return default;
            }
            if (value is T typed)
            {
                return typed;
            }

            Type targetType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (targetType == typeof(string))
            {
                return (T)(object)Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            return (T)Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
        }
    }
}
