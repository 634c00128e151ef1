using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Model.Data.Object
{
    /// <summary>
    /// Common part of the objects an import reads from a source: the custom fields to fill and their
    /// values. Values sit in Fields by zero-based slot (field1 is Fields[0]). The fields to fill come
    /// from ObjectsToLoadCustomFields or, for sources that only know the field codes, from
    /// FieldsToLoadCodes (one-based position to field code).
    /// </summary>
    public abstract class BaseSynchronizationObject : ICustomFieldsDataAccess
    {
        public const int FIELDS_COUNT = 100;
        private const string FIELD_CODE_PREFIX = "field";

        public IEnumerable<SynchronizeCustomFieldData> ObjectsToLoadCustomFields { get; set; }

        public Dictionary<int, string> FieldsToLoadCodes { get; set; }

        /// <summary>
        /// Custom field values; slot i holds field i + 1.
        /// </summary>
        public string[] Fields { get; } = new string[FIELDS_COUNT];

        /// <summary>
        /// One-based ids of the custom fields this object fills.
        /// </summary>
        public IEnumerable<int> GetFieldIdList()
        {
            if (ObjectsToLoadCustomFields != null)
            {
                return ObjectsToLoadCustomFields.Where(item => item != null).Select(item => item.ColumnIndex).Distinct();
            }
            if (FieldsToLoadCodes != null)
            {
                return FieldsToLoadCodes.Keys.OrderBy(id => id);
            }
            return Enumerable.Empty<int>();
        }

        /// <summary>
        /// The values of the fields to fill keyed by field code ("field3"). Setting it writes the
        /// values of the codes it holds into Fields.
        /// </summary>
        public Dictionary<string, CustomFieldWithValue> CustomFields
        {
            get => GetFieldIdList()
                .Where(id => id >= 1 && id <= FIELDS_COUNT)
                .ToDictionary(id => FIELD_CODE_PREFIX + id.ToString(CultureInfo.InvariantCulture), id => new CustomFieldWithValue(null, Fields[id - 1]));
            set
            {
                if (value == null)
                {
                    return;
                }
                foreach (KeyValuePair<string, CustomFieldWithValue> item in value)
                {
                    SetField(item.Key, item.Value?.Value);
                }
            }
        }

        /// <summary>
        /// Value of the field with the code "fieldN"; null for another code.
        /// </summary>
        public string GetField(string fieldName)
        {
            int id = FieldId(fieldName);
            return id > 0 ? Fields[id - 1] : null;
        }

        public void SetField(string fieldName, string value)
        {
            int id = FieldId(fieldName);
            if (id > 0)
            {
                Fields[id - 1] = value;
            }
        }

        /// <summary>
        /// Last step of every initialization. The values are already in Fields, so nothing is left
        /// to do here; kinds that derive values from other properties override it.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Takes custom field values by one-based field id, then finishes with Initialize(). Only the
        /// fields to load are filled when a list of them was given. A later dictionary fills only the
        /// fields an earlier one left empty (for example values taken from child objects).
        /// </summary>
        public void Initialize(params Dictionary<int, string>[] customFieldValuesById)
        {
            HashSet<int> allowed = ObjectsToLoadCustomFields != null || FieldsToLoadCodes != null
                ? new HashSet<int>(GetFieldIdList())
                : null;
            foreach (Dictionary<int, string> values in customFieldValuesById ?? new Dictionary<int, string>[0])
            {
                if (values == null)
                {
                    continue;
                }
                foreach (KeyValuePair<int, string> item in values)
                {
                    if (item.Key < 1 || item.Key > FIELDS_COUNT || (allowed != null && !allowed.Contains(item.Key)))
                    {
                        continue;
                    }
                    if (string.IsNullOrEmpty(Fields[item.Key - 1]))
                    {
                        Fields[item.Key - 1] = item.Value;
                    }
                }
            }
            Initialize();
        }

        /// <summary>
        /// Reads the standard columns of the row (those present), then the custom field columns
        /// (named by the field codes), then finishes with Initialize().
        /// </summary>
        public virtual void Initialize(DbDataReader dbDataReader)
        {
            Read(new SynchronizationRecord(dbDataReader));
        }

        public virtual void Initialize(DataRow dataRow)
        {
            Read(new SynchronizationRecord(dataRow));
        }

        private void Read(SynchronizationRecord record)
        {
            ReadStandardColumns(record);
            foreach (int id in GetFieldIdList().Where(id => id >= 1 && id <= FIELDS_COUNT))
            {
                string code = ObjectsToLoadCustomFields?.FirstOrDefault(item => item?.ColumnIndex == id)?.FieldName
                    ?? (FieldsToLoadCodes != null && FieldsToLoadCodes.TryGetValue(id, out string known) ? known : null)
                    ?? FIELD_CODE_PREFIX + id.ToString(CultureInfo.InvariantCulture);
                if (record.Has(code))
                {
                    Fields[id - 1] = record.String(code);
                }
            }
            Initialize();
        }

        /// <summary>
        /// Copies the standard columns of the kind; a property whose column the row lacks keeps its
        /// value.
        /// </summary>
        internal abstract void ReadStandardColumns(SynchronizationRecord record);

        private static int FieldId(string fieldName)
        {
            if (fieldName != null && fieldName.StartsWith(FIELD_CODE_PREFIX, System.StringComparison.OrdinalIgnoreCase)
                && int.TryParse(fieldName.Substring(FIELD_CODE_PREFIX.Length), NumberStyles.None, CultureInfo.InvariantCulture, out int id)
                && id >= 1 && id <= FIELDS_COUNT)
            {
                return id;
            }
            return 0;
        }
    }
}
