/*
 * Turns Tableau metadata into column-level synchronization records, accepting a raw JSON column
 * row, a Sheet, a Dashboard, a SheetFieldInstance, a Field or a Column. Every constructor first
 * stores the custom-field selection and then calls the matching Initialize overload. That overload
 * copies the source properties, picks a column subtype for Type, and ends with the parameterless
 * base Initialize. The object-based overloads call TruncateData with the database-version flag
 * just before that base call, while the JSON overload fills the custom Fields slots from "fieldN"
 * keys instead. Raw Tableau type codes from JSON rows and Column objects are translated through
 * the types table.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tools;
using Brivitro.Shared.Enums;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// The types table maps Tableau type codes to lower-case names. Lookup is case-sensitive, and
    /// several codes share a target: STR, WSTR and WDC_STRING all become "string".
    /// </summary>
    public class ColumnSynchronizationForTableauReportingObject : ReportColumnSynchronizationObject, IReportTruncateDataObject
    {
        //Value for types returned by Tableau Server Client to proper value
        //https://github.com/tableau/server-client-python/blob/master/tableauserverclient/models/column_item.py
        //https://github.com/tableau/metadata-api-docs/blob/main/schema/referencedoc/ColumnReference.csv
        //https://github.com/tableau/hyper-api-dotnet/blob/main/Tableau.HyperAPI/src/raw/Type.cs
        readonly Dictionary<string, string> types = new Dictionary<string, string>
        {
            {"EMPTY", "empty"},
            {"NULL", "null"},
            {"I2", "smallint"},
            {"I4", "integer"},
            {"R4", "single"},
            {"R8", "double"},
            {"CY", "currency"},
            {"DATE", "date"},
            {"BSTR", "bstr"},
            {"IDISPATCH", "idispatch"},
            {"ERROR", "error"},
            {"BOOL", "boolean"},
            {"VARIANT", "variant"},
            {"IUNKNOWN", "iunknown"},
            {"DECIMAL", "decimal"},
            {"UI1", "unsignedtinyint"},
            {"ARRAY", "array"},
            {"BYREF", "byref"},
            {"I1", "tinyint"},
            {"UI2", "unsignedsmallint"},
            {"UI4", "unsignedint"},
            {"I8", "bigint"},
            {"UI8", "unsignedbigint"},
            {"GUID", "guid"},
            {"VECTOR", "vector"},
            {"FILETIME", "filetime"},
            {"RESERVED", "reserved"},
            {"BYTES", "bytes"},
            {"STR", "string"},
            {"WSTR", "string"},
            {"NUMERIC", "numeric"},
            {"UDT", "udt"},
            {"DBDATE", "dbdate"},
            {"DBTIME", "dbtime"},
            {"DBTIMESTAMP", "dbtimestamp"},
            {"HCHAPTER", "chapter"},
            {"PROPVARIANT", "propvariant"},
            {"VARNUMERIC", "varnumeric"},
            {"WDC_INT", "int"},
            {"WDC_FLOAT", "float"},
            {"WDC_STRING", "string"},
            {"WDC_DATETIME", "datetime" },
            {"WDC_BOOL", "bool" },
            {"WDC_DATE", "date" },
            {"WDC_GEOMETRY", "geometry" }
        };

        #region For columns and fields

        /// <summary>
        /// Builds from one JSON row of column metadata. ObjectsToLoadCustomFields is set before
        /// Initialize because Initialize reads it to choose how the custom Fields slots are filled.
        /// </summary>
        public ColumnSynchronizationForTableauReportingObject(JObject data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(data);
        }

        public void Initialize(JObject data)
        {
            // Name is the only required key: a missing key or a JSON null stops construction with
            // an exception, while every other key below falls back to a default.
            if (data.ContainsKey("name") && data["name"] != null && data["name"].Type != JTokenType.Null)
                Name = data["name"].Value<string>();
            else
                throw new Exception("There is a problem on the Tableau API side. The Tableau API returned an invalid name value (no such field or null value).");

            // Absent or JSON-null optional keys become empty strings, false for nullable and 0 for
            // position; databaseName is stored in TableSchema.
            TableName = data.ContainsKey("tableName") && data["tableName"] != null && data["tableName"].Type != JTokenType.Null ? data["tableName"].Value<string>() : string.Empty;
            TableSchema = data.ContainsKey("databaseName") && data["databaseName"] != null && data["databaseName"].Type != JTokenType.Null ? data["databaseName"].Value<string>() : string.Empty;
            // Only a non-null datatype reaches GetMappedDataType, so "I8" becomes "bigint" while
            // an unlisted code such as "X" is kept as "X".
            Datatype = data.ContainsKey("datatype") && data["datatype"] != null && data["datatype"].Type != JTokenType.Null ? GetMappedDataType(data["datatype"].Value<string>()) : string.Empty;
            Nullable = data.ContainsKey("nullable") && data["nullable"] != null && data["nullable"].Type != JTokenType.Null && data["nullable"].Value<bool>();
            Description = data.ContainsKey("description") && data["description"] != null && data["description"].Type != JTokenType.Null ? data["description"].Value<string>() : string.Empty;
            ExternalId = data.ContainsKey("id") && data["id"] != null && data["id"].Type != JTokenType.Null ? data["id"].Value<string>() : string.Empty;
            TableExternalId = data.ContainsKey("tableId") && data["tableId"] != null && data["tableId"].Type != JTokenType.Null ? data["tableId"].Value<string>() : string.Empty;
            Position = data.ContainsKey("position") && data["position"] != null && data["position"].Type != JTokenType.Null ? data["position"].Value<int>() : 0;
            // JSON rows carry no hierarchy here, so Level is fixed at 1 and Path and
            // ParentExternalId are not assigned.
            Level = 1;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.COLUMN_TABLEAU);

            // Runs after all properties are set and before the custom-field slots below are
            // written.
            Initialize();

            // A null selection loads every slot, with slot i taking key "field{i+1}": Fields[0]
            // gets "field1" and Fields[99] gets "field100". A key absent from the row yields a
            // null token for GetValue.
            if (ObjectsToLoadCustomFields == null)
            {
                for (int i = 0; i < 100; i++)
                    Fields[i] = TableauDataExtractor.GetValue(data[$"field{i + 1}"]);
            }
            else
            {
                // With a selection, GetFieldIdList supplies 1-based ids, so id 7 reads "field7"
                // into Fields[6]; slots not in the list are not written here.
                foreach (int i in GetFieldIdList())
                    Fields[i - 1] = TableauDataExtractor.GetValue(data[$"field{i}"]);
            }
        }

        /// <summary>
        /// Returns the table value for a known code and the input unchanged otherwise. The argument
        /// must not be null, since Dictionary.ContainsKey throws on a null key.
        /// </summary>
        private string GetMappedDataType(string type)
        {
            if (types.ContainsKey(type))
                return types[type];
            else
                return type;
        }

        #endregion

        #region For Sheets

        /// <summary>
        /// Builds from a Sheet, storing the custom-field selection before Initialize and passing
        /// the flag on to TruncateData.
        /// </summary>
        public ColumnSynchronizationForTableauReportingObject(Sheet sheet, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(sheet, isDbVersionWith900BytesNonClusteredIndexLimit);
        }

        /// <summary>
        /// Copies identity and hierarchy (Path, Level, Position, ParentExternalId) from the sheet.
        /// Datatype, Description and Nullable are not set, and no custom Fields slots are filled
        /// from the source.
        /// </summary>
        public void Initialize(Sheet sheet, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            Name = sheet.Name;
            ExternalId = sheet.Id;
            TableExternalId = sheet.TableId;
            Path = sheet.Path;
            Level = sheet.Level;
            Position = sheet.Position;
            ParentExternalId = sheet.ParentId;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.COLUMN_TABLEAU_SHEET);

            // TruncateData runs after every property is assigned, so it sees the final values, and
            // it runs before the base Initialize.
            TruncateData(isDbVersionWith900BytesNonClusteredIndexLimit);

            Initialize();
        }

        #endregion

        #region For Dashboards

        /// <summary>
        /// Builds from a Dashboard, following the same sequence as the Sheet constructor.
        /// </summary>
        public ColumnSynchronizationForTableauReportingObject(Dashboard dashboard, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(dashboard, isDbVersionWith900BytesNonClusteredIndexLimit);
        }

        /// <summary>
        /// Same copy as for a sheet, but Type marks the record as a dashboard zone.
        /// </summary>
        public void Initialize(Dashboard dashboard, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            Name = dashboard.Name;
            ExternalId = dashboard.Id;
            TableExternalId = dashboard.TableId;
            Path = dashboard.Path;
            Level = dashboard.Level;
            Position = dashboard.Position;
            ParentExternalId = dashboard.ParentId;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.COLUMN_TABLEAU_DASHBOARD_ZONE);

            TruncateData(isDbVersionWith900BytesNonClusteredIndexLimit);

            Initialize();
        }

        #endregion

        #region For SheetFieldInstance

        /// <summary>
        /// Builds from a SheetFieldInstance, passing the flag on to TruncateData.
        /// </summary>
        public ColumnSynchronizationForTableauReportingObject(SheetFieldInstance field, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(field, isDbVersionWith900BytesNonClusteredIndexLimit);
        }

        public void Initialize(SheetFieldInstance field, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            Name = field.Name;
            Description = field.Description;
            ExternalId = field.Id;
            TableExternalId = field.TableId;
            // Datatype keeps the raw Typename without going through GetMappedDataType.
            Datatype = field.Typename;
            Path = field.Path;
            Level = field.Level;
            Position = field.Position;
            ParentExternalId = field.ParentId;
            ComputedFormula = field.Formula;
            // A null or empty formula marks the field as not computed.
            IsComputed = !string.IsNullOrEmpty(field.Formula);
            // Typename must be non-null because Equals is called on it. "ColumnField" or
            // "DatasourceField" gives the sheet-field-column subtype, and any other typename gives
            // the calculation subtype.
            Type = field.Typename.Equals("ColumnField") || field.Typename.Equals("DatasourceField") ?
                SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.COLUMN_TABLEAU_SHEET_FIELD_COLUMN) : 
                SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.COLUMN_TABLEAU_SHEET_FIELD_CALCULATION);
            TruncateData(isDbVersionWith900BytesNonClusteredIndexLimit);

            Initialize();
        }

        #endregion

        #region For Fields

        /// <summary>
        /// Builds from a datasource Field, passing the flag on to TruncateData.
        /// </summary>
        public ColumnSynchronizationForTableauReportingObject(Field field, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(field, isDbVersionWith900BytesNonClusteredIndexLimit);
        }

        public void Initialize(Field field, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            Name = field.Name;
            Description = field.Description;
            ExternalId = field.Id;
            TableExternalId = field.TableId;
            ParentExternalId = field.ParentId;
            Level = field.Level;
            Position = field.Position;
            ComputedFormula = field.Formula;
            IsComputed = !string.IsNullOrEmpty(field.Formula);
            Datatype = field.Typename;
            // Same subtype rule as for a SheetFieldInstance, and Typename must be non-null here
            // too.
            Type = field.Typename.Equals("ColumnField") || field.Typename.Equals("DatasourceField") ?
                SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.COLUMN_TABLEAU_SHEET_FIELD_COLUMN) : 
                SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.COLUMN_TABLEAU_SHEET_FIELD_CALCULATION);
            // A null path is stored as an empty string, whereas the sheet, dashboard and
            // sheet-field overloads copy Path as is.
            Path = string.IsNullOrEmpty(field.Path) ? string.Empty : field.Path;

            TruncateData(isDbVersionWith900BytesNonClusteredIndexLimit);

            Initialize();
        }

        #endregion

        #region For Columns

        /// <summary>
        /// Builds from a physical Column, passing the flag on to TruncateData.
        /// </summary>
        public ColumnSynchronizationForTableauReportingObject(Column column, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(column, isDbVersionWith900BytesNonClusteredIndexLimit);
        }

        public void Initialize(Column column, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            Name = column.Name;
            ExternalId = column.Id;
            TableExternalId = column.TableId;
            Level = column.Level;
            Position = column.Position;
            ParentExternalId = column.ParentId;
            // The remote type code goes through the types table, so "WSTR" becomes "string".
            Datatype = GetMappedDataType(column.RemoteType);
            // An unknown (null) IsNullable is stored as false.
            Nullable = column.IsNullable.GetValueOrDefault();
            Description = column.Description;
            // Same COLUMN_TABLEAU subtype as the JSON path, so both sources produce the same kind
            // of record.
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.COLUMN_TABLEAU);
            TruncateData(isDbVersionWith900BytesNonClusteredIndexLimit);
            Initialize();
        }
        #endregion
    }
}
