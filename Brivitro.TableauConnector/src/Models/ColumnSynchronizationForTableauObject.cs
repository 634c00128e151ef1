/*
 * Builds a column synchronization object from one Tableau JSON node. The constructor stores the
 * custom field selection, then Initialize copies the name, table, schema, mapped data type,
 * nullability and description, calls the inherited setup, and fills the Fields slots. A missing
 * name throws. Every other scalar falls back to an empty string or false. Data type codes pass
 * through the types table: known codes become readable names and unknown codes are kept as they
 * are.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tools;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    public class ColumnSynchronizationForTableauObject : ColumnSynchronizationObject
    {
        /// <summary>
        /// ObjectsToLoadCustomFields must be assigned before Initialize runs, because Initialize
        /// checks it to choose between loading all hundred field slots and loading only the listed
        /// ones.
        /// </summary>
        public ColumnSynchronizationForTableauObject(JObject data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(data);
        }

        public void Initialize(JObject data)
        {
            // A missing key or a JSON null name stops construction with an exception, so no object
            // is built without a Name.
            if (data.ContainsKey("name") && data["name"] != null && data["name"].Type != JTokenType.Null)
                Name = data["name"].Value<string>();
            else
                throw new Exception("There is a problem on the Tableau API side. The Tableau API returned an invalid name value (no such field or null value).");
            // For the optional text values, an absent key or a JSON null gives an empty string
            // rather than null.
            TableName = data.ContainsKey("tableName") && data["tableName"] != null && data["tableName"].Type != JTokenType.Null ? data["tableName"].Value<string>() : string.Empty;
            TableSchema = data.ContainsKey("databaseName") && data["databaseName"] != null && data["databaseName"].Type != JTokenType.Null ? data["databaseName"].Value<string>() : string.Empty;
            Datatype = data.ContainsKey("datatype") && data["datatype"] != null && data["datatype"].Type != JTokenType.Null ? GetMappedDataType(data["datatype"].Value<string>()) : string.Empty;
            // Nullable is true only when the key exists, is not JSON null and holds true; in every
            // other case it is false.
            Nullable = data.ContainsKey("nullable") && data["nullable"] != null && data["nullable"].Type != JTokenType.Null && data["nullable"].Value<bool>();
            Description = data.ContainsKey("description") && data["description"] != null && data["description"].Type != JTokenType.Null ? data["description"].Value<string>() : string.Empty;
            // The inherited parameterless Initialize runs after the scalar properties are set and
            // before any Fields slot is written.
            Initialize();
            // With no custom field selection, every slot loads: field1 through field100 go to
            // Fields[0] through Fields[99]. With a selection, only the ids from GetFieldIdList are
            // read, and each 1-based id lands one index lower, so id 7 reads "field7" into
            // Fields[6]. An absent fieldN key passes a null token to GetValue.
            if (ObjectsToLoadCustomFields == null)
            {
                for (int i = 0; i < 100; i++)
                    Fields[i] = TableauDataExtractor.GetValue(data[$"field{i + 1}"], separator: ",", keyValueSeparator: ": ");
            }
            else
                foreach (int fieldIndex in GetFieldIdList())
                    Fields[fieldIndex - 1] = TableauDataExtractor.GetValue(data[$"field{fieldIndex}"], separator: ",", keyValueSeparator: ": ");
        }

        /// <summary>
        /// The lookup is case-sensitive: "WSTR" maps to "string", but "wstr" or any unlisted code
        /// is returned unchanged.
        /// </summary>
        private string GetMappedDataType(string type)
        {
            if (types.ContainsKey(type))
                return types[type];
            return type;
        }

        /// <summary>
        /// Per-instance table that maps type codes to display names; several codes share a name, so
        /// STR, WSTR and WDC_STRING all give "string".
        /// </summary>
        readonly Dictionary<string, string> types = new Dictionary<string, string>
        {
            { "EMPTY", "empty" },
            { "NULL", "null" },
            { "I2", "smallint" },
            { "I4", "integer" },
            { "R4", "single" },
            { "R8", "double" },
            { "CY", "currency" },
            { "DATE", "date" },
            { "BSTR", "bstr" },
            { "IDISPATCH", "idispatch" },
            { "ERROR", "error" },
            { "BOOL", "boolean" },
            { "VARIANT", "variant" },
            { "IUNKNOWN", "iunknown" },
            { "DECIMAL", "decimal" },
            { "UI1", "unsigned tiny int" },
            { "ARRAY", "array" },
            { "BYREF", "by ref" },
            { "I1", "tinyint" },
            { "UI2", "unsigned small int" },
            { "UI4", "unsigned int" },
            { "I8", "bigint" },
            { "UI8", "unsigned big int" },
            { "GUID", "guid" },
            { "VECTOR", "vector" },
            { "FILETIME", "filetime" },
            { "RESERVED", "reserved" },
            { "BYTES", "bytes" },
            { "STR", "string" },
            { "WSTR", "string" },
            { "NUMERIC", "numeric" },
            { "UDT", "udt" },
            { "DBDATE", "dbdate" },
            { "DBTIME", "dbtime" },
            { "DBTIMESTAMP", "dbtimestamp" },
            { "HCHAPTER", "chapter" },
            { "PROPVARIANT", "propvariant" },
            { "VARNUMERIC", "varnumeric" },
            { "WDC_INT", "int" },
            { "WDC_FLOAT", "float" },
            { "WDC_STRING", "string" },
            { "WDC_DATETIME", "datetime" },
            { "WDC_BOOL", "bool" },
            { "WDC_DATE", "date" },
            { "WDC_GEOMETRY", "geometry" }
        };
    }
}
