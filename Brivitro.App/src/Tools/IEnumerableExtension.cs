/*
 * Builds a DataTable from any sequence, with one column for each public instance property of the
 * element type and one row for each element. Nullable value types are unwrapped to their
 * underlying type before being used as column types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace Brivitro.App.Tools
{
    public static class IEnumerableExtension
    {
        public static DataTable ToDataTable<T>(this IEnumerable<T> data)
        {
            DataTable dataTable = new DataTable(typeof(T).Name);
            // This array fixes both the column order and the order of values in each row, so the
            // two loops stay aligned by index.
            PropertyInfo[] propertyInfo = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (PropertyInfo prop in propertyInfo)
            {
                dataTable.Columns.Add(prop.Name, BaseType(prop.PropertyType));
            }

            // An empty sequence still yields a table with all the columns but no rows.
            foreach (T rowData in data)
            {
                object[] values = new object[propertyInfo.Length];
                for (int i = 0; i < propertyInfo.Length; i++)
                {
                    values[i] = propertyInfo[i].GetValue(rowData, null);
                }
                dataTable.Rows.Add(values);
            }

            return dataTable;
        }

        public static Type BaseType(Type type)
        {
            // For example, int? becomes int, while string or int is returned unchanged.
            if (type != null && type.IsValueType && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                return Nullable.GetUnderlyingType(type);
            }

            return type;
        }
    }
}
