using System;
using System.Collections.Generic;

namespace Brivitro.Model.Data.Common.CustomFieldsBase
{
    /// <summary>
    /// Custom field values of one object by one-based ordinal position; the field named "field12"
    /// is position 12. Also keeps which positions are active.
    /// </summary>
    public class CustomFieldsDataBase<T>
    {
        private readonly Dictionary<int, T> fields = new Dictionary<int, T>();
        private readonly SortedSet<int> activeFieldsOrdinalPositions = new SortedSet<int>();

        /// <summary>
        /// How many custom fields an object can have (field1 ... field100).
        /// </summary>
        public const int FieldsCount = 100;

        /// <summary>
        /// The name of the field at a zero-based index: 0 gives "field1"; an index outside the
        /// fields gives null.
        /// </summary>
        public static string GetFieldName(int index)
        {
            return index >= 0 && index < FieldsCount ? "field" + (index + 1) : null;
        }

        /// <summary>
        /// "field12" gives 12; a name that is not "field" followed by a number throws ArgumentException.
        /// </summary>
        public static int GetFieldOrdinalPosition(string fieldName)
        {
            if (fieldName != null && fieldName.StartsWith("field", StringComparison.OrdinalIgnoreCase)
                && int.TryParse(fieldName.Substring(5), out int ordinalPosition))
            {
                return ordinalPosition;
            }
            throw new ArgumentException($"The field name \"{fieldName}\" is invalid. Unable to parse field index.");
        }

        /// <summary>
        /// Default value when nothing was stored for the field.
        /// </summary>
        public T GetField(string fieldName)
        {
            return GetFieldByOrdinalPosition(GetFieldOrdinalPosition(fieldName));
        }

        public void SetField(string fieldName, T value, bool isActive)
        {
            int ordinalPosition = GetFieldOrdinalPosition(fieldName);
            fields[ordinalPosition] = value;
            if (isActive)
            {
                activeFieldsOrdinalPositions.Add(ordinalPosition);
            }
        }

        public void SetFieldAsActive(string fieldName)
        {
            activeFieldsOrdinalPositions.Add(GetFieldOrdinalPosition(fieldName));
        }

        /// <summary>
        /// Stores the value and marks its position as active.
        /// </summary>
        public void SetFieldByOrdinalPosition(int ordinalPosition, T value)
        {
            fields[ordinalPosition] = value;
            activeFieldsOrdinalPositions.Add(ordinalPosition);
        }

        public IEnumerable<int> GetActiveFieldsOrdinalPositions()
        {
            return activeFieldsOrdinalPositions;
        }

        /// <summary>
        /// Default value when nothing was stored at the position.
        /// </summary>
        public T GetFieldByOrdinalPosition(int ordinalPosition)
        {
            return fields.TryGetValue(ordinalPosition, out T value) ? value : default;
        }
    }
}
