/*
 * Declares the write operations on documented tables and manual tables. Some members identify a
 * table by its int id. Others locate it by database id, schema, name and object type, or by
 * external id. Bulk members take a List<int> of ids. Every member ends with an optional
 * DbTransaction defaulting to null. InsertManualTable returns a nullable id that a caller must
 * check before using it in the id-based updates.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;

using Brivitro.Model.Data.CustomFields;

using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Tables
{
    public interface ITablesCommands
    {
        void UpdateTableWithCustomFieldsServer(Table table, DbTransaction transaction = null);
        /// <summary>
        /// Custom field values arrive as a dictionary keyed by string. Each value is a
        /// CustomFieldWithValue.
        /// </summary>
        void UpdateTableServer(int tableId, string objectType, string title, string location, string description, string descriptionSearch, Dictionary<string, CustomFieldWithValue> customFields, DbTransaction transaction = null);
        /// <summary>
        /// This form takes one value and a field name for a list of ids. The single-table form
        /// below takes a dictionary of field names to object values.
        /// </summary>
        void BulkCopyTableUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null);
        void BulkCopyTableUpdateSingleTableUpdate(int id, Dictionary<string, object> keyValuePairs, DbTransaction transaction = null);
        void DeleteTables(List<int> ids, string objectType, DbTransaction transaction = null);
        int? InsertManualTable(ManualTable table, DbTransaction transaction = null);
        /// <summary>
        /// Passes definition and location together with the bool flags updateDefinition and
        /// updateLocation. A caller must supply the strings even when a flag is false.
        /// </summary>
        void UpdateManualTable(int tableId, string schema, string name, string externalId, string title, string location, string url, string embedUrl, string type, string definition, bool updateDefinition, bool updateLocation, string source, DbTransaction transaction = null);
        void UpdateTableExternalIdAndType(int databaseId, string schema, string name, string externalId, string objectType, string subtype, DbTransaction transaction = null);
        void UpdateTableExternalId(int tableId, string externalId, DbTransaction transaction = null);
        void UpdateTablesDatabase(List<int> tablesIds, int targetDatabaseId, DbTransaction transaction = null);
        void UpdateTablesFromImportDescriptions(Table[] item, DbTransaction transaction = null);
        /// <summary>
        /// These three find a table by name and schema within a database and object type, or by
        /// external id.
        /// </summary>
        void UpdateTableEmptyExternalId(string name, string schema, string externalId, int databaseId, string objectType, DbTransaction transaction = null);
        void SetTableExistOnNameAndSchema(string name, string schema, int databaseId, string objectType, DbTransaction transaction = null);
        void SetTableExistOnExternalId(string externalId, int databaseId, string objectType, DbTransaction transaction = null);
        /// <summary>
        /// One version and dialect pair is passed with an array of table ids, despite the singular
        /// parameter name.
        /// </summary>
        void UpdateDefinitionParserDetails(string definitionParserVersion, string definitionParserSqlDialect, int[] tableId, DbTransaction transaction = null);
        void PopulateViewColumnsDataTypesFromLineage(int databaseId, DbTransaction transaction = null);
    }
}
