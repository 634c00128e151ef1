/*
 * Gives the model's row types one shared way to load themselves from a database reader. Initialize
 * maps column names to ordinals and walks the cached settable properties of the target's runtime
 * type. It converts each matched value with ConvertValue and then sends the field columns into
 * custom-field data. ToSnakeCase produces the column names that are looked up first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Brivitro.Model.Data.Interfaces.Initialization.DbDataReader
{
    /// <summary>
    /// Fills an object's public settable properties from the current row of a reader. A property
    /// is read from the column with its snake_case name (ObjectType from "object_type") or, if
    /// there is none, from the column with its own name; case is ignored. Properties without a
    /// column keep their value, and a database NULL gives the property's default value.
    /// </summary>
    public static class DbDataReaderInitializer
    {
        /// <summary>
        /// Holds reflection results per runtime type and is shared by all threads; under contention
        /// GetOrAdd may build an entry twice, but both builds give the same array.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, PropertyInfo[]> propertiesCache = new ConcurrentDictionary<Type, PropertyInfo[]>();

        public static void Initialize(object target, System.Data.Common.DbDataReader dbDataReader)
        {
            Dictionary<string, int> ordinals = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < dbDataReader.FieldCount; i++)
            {
                // TryAdd keeps the first of several columns whose names match with case ignored,
                // so later duplicates are ignored.
                ordinals.TryAdd(dbDataReader.GetName(i), i);
            }

            foreach (PropertyInfo property in propertiesCache.GetOrAdd(target.GetType(), GetSettableProperties))
            {
                // For DatabaseId this tries database_id and then DatabaseId; a single-word name
                // such as Id gives the same key twice.
                if (ordinals.TryGetValue(ToSnakeCase(property.Name), out int ordinal) || ordinals.TryGetValue(property.Name, out ordinal))
                {
                    // A failed conversion throws here, and any properties after this one are then
                    // left unset.
                    property.SetValue(target, ConvertValue(dbDataReader.GetValue(ordinal), property.PropertyType));
                }
            }

            // Custom field values come in the columns field1 ... fieldN.
            if (target is Brivitro.Model.Data.Common.CustomFields.CustomFieldsData customFieldsData)
            {
                foreach (KeyValuePair<string, int> column in ordinals)
                {
                    if (Brivitro.Model.Data.Common.CustomFields.CustomFieldsData.IsFieldName(column.Key))
                    {
                        object value = dbDataReader.GetValue(column.Value);
                        // Values are passed as invariant-culture text, so 1.5 stays "1.5" under
                        // any locale, and NULL is passed as null.
                        customFieldsData.SetField(column.Key, value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture), true);
                    }
                }
            }
        }

        /// <summary>
        /// "ObjectType" gives "object_type", "DatabaseId" gives "database_id", "PKColumnName" gives
        /// "pk_column_name".
        /// </summary>
        public static string ToSnakeCase(string name)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (char.IsUpper(c))
                {
                    // Trace "DbmsVersion": V follows the lower-case s, so it gets an underscore,
                    // giving dbms_version; a digit before a capital counts like a lower-case
                    // letter.
                    bool previousIsLower = i > 0 && (char.IsLower(name[i - 1]) || char.IsDigit(name[i - 1]));
                    bool nextIsLower = i + 1 < name.Length && char.IsLower(name[i + 1]);
                    // Inside a run of capitals, only the last capital before a lower-case letter
                    // starts a new word: "XMLValue" gives xml_value, and the first character never
                    // gets an underscore.
                    if (i > 0 && (previousIsLower || (nextIsLower && char.IsUpper(name[i - 1]))))
                    {
                        builder.Append('_');
                    }
                    builder.Append(char.ToLowerInvariant(c));
                }
                else
                {
                    builder.Append(c);
                }
            }
            return builder.ToString();
        }

        private static PropertyInfo[] GetSettableProperties(Type type)
        {
            // Skips read-only and computed properties, non-public setters and indexers, so only
            // values a caller could set are filled.
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(x => x.CanWrite && x.SetMethod.IsPublic && x.GetIndexParameters().Length == 0)
                .ToArray();
        }

        private static object ConvertValue(object value, Type propertyType)
        {
            Type targetType = Nullable.GetUnderlyingType(propertyType) ?? propertyType;
            if (value == null || value is DBNull)
            {
                // A NULL going into int gives 0 and into bool gives false, while int?, string and
                // other reference types get null.
                return propertyType.IsValueType && Nullable.GetUnderlyingType(propertyType) == null ? Activator.CreateInstance(propertyType) : null;
            }
            if (targetType.IsInstanceOfType(value))
            {
                return value;
            }
            if (targetType.IsEnum)
            {
                if (value is string text)
                {
                    // Codes such as "LOOKUP_VALUE" match the member LookupValue.
                    return Enum.TryParse(targetType, text.Replace("_", string.Empty), true, out object member) ? member : Activator.CreateInstance(targetType);
                }
                // A numeric value becomes the member with that number, even if no member is
                // declared for it.
                return Enum.ToObject(targetType, value);
            }
            if (targetType == typeof(char) && value is string charText)
            {
                // Only the first character of the text is kept; empty text gives the null
                // character.
                return charText.Length > 0 ? charText[0] : default(char);
            }
            if (targetType == typeof(Guid))
            {
                // The byte-array form needs exactly 16 bytes, and the text form throws on anything
                // Guid.Parse rejects.
                return value is byte[] bytes ? new Guid(bytes) : Guid.Parse(value.ToString());
            }
            // Everything else goes through Convert.ChangeType, for example a long 7 into an int
            // property; out-of-range or incompatible values throw.
            return Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
        }
    }
}
