/*
 * Reads parameter values back as int, string or nullable DateTime, converting through Convert and
 * mapping a null value to null in the string and DateTime cases.
 */
using System;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Support.Extensions
{
    public static class DbParameterExtensions
    {
        public static int GetIntValue(this DbParameter parameter)
        {
            // A null value gives 0, while DBNull.Value makes Convert.ToInt32 throw
            // InvalidCastException.
            return Convert.ToInt32(parameter.Value);
        }

        public static string GetStringValue(this DbParameter parameter)
        {
            if (parameter.Value != null)
            {
                return Convert.ToString(parameter.Value);
            }

            return null;
        }

        public static DateTime? GetNullableDateTimeValue(this DbParameter parameter)
        {
            // Both null and DBNull.Value give null; any other value must be convertible by
            // Convert.ToDateTime or it throws.
            if (parameter.Value != null && parameter.Value != DBNull.Value)
            {
                return Convert.ToDateTime(parameter.Value);
            }
            else
            {
                return null;
            }
        }
    }
}
