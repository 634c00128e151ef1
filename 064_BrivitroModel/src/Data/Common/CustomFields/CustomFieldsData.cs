using System.Collections.Generic;

namespace Brivitro.Model.Data.Common.CustomFields
{
    /// <summary>
    /// Custom field values of one object by one-based ordinal position (field1 is position 1),
    /// together with the positions that are active.
    /// </summary>
    public class CustomFieldsData
    {
        private readonly Dictionary<int, string> fields = new Dictionary<int, string>();
        private readonly SortedSet<int> activeFieldsOrdinalPositions = new SortedSet<int>();

        /// <summary>
        /// Stores the value and marks its position as active.
        /// </summary>
        public void SetFieldByOrdinalPosition(int ordinalPosition, string value)
        {
            fields[ordinalPosition] = value;
            activeFieldsOrdinalPositions.Add(ordinalPosition);
        }

        public IEnumerable<int> GetActiveFieldsOrdinalPositions()
        {
            return activeFieldsOrdinalPositions;
        }

        /// <summary>
        /// Null when no value was stored at the position.
        /// </summary>
        public string GetFieldByOrdinalPosition(int ordinalPosition)
        {
            return fields.TryGetValue(ordinalPosition, out string value) ? value : null;
        }
    }
}
