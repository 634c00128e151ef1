/*
 * Reads column metadata for tables, reports and databases, each public method running one SELECT
 * command. Every method follows the same chain: GetCommand receives the calling method's
 * reflection info and the transaction, named parameters are attached, most methods then call
 * SetCustomFieldsForSelect with "CUSTOM_FIELDS", and a typed execute call maps the result to a
 * single object, a list, a scalar or plain ints. Every method accepts an optional DbTransaction
 * and passes it to GetCommand, so the caller can run these reads inside its own transaction. The
 * class keeps no state besides what its base holds.
 */
using Brivitro.Data.Base.Interfaces.Select.Tables;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Tables.Columns;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Sql.Base.Commands.Common;

namespace Brivitro.Data.Sql.Base.Commands.Select.Tables
{
    public class ColumnsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IColumnsCommands where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// "Select.Tables.Columns" goes to the base constructor, and each method passes its own
        /// MethodBase to GetCommand, so renaming or moving a method changes what GetCommand
        /// receives.
        /// </summary>
        public ColumnsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Select.Tables.Columns")
        {
        }

        /// <summary>
        /// Returns a single ColumnObject for the id. The first argument to SetCustomFieldsForSelect
        /// is empty here, while other methods pass "c" or "cols", so it must stay in step with that
        /// method's command text.
        /// </summary>
        public ColumnObject GetColumnById(int columnId, DbTransaction transaction = null)
        {
	        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
		        .AddParameter("column_id", columnId)
		        .SetCustomFieldsForSelect("", "CUSTOM_FIELDS")
		        .ExecuteForObject<ColumnObject>();
        }

        /// <summary>
        /// The nullable int return lets the caller tell "no match" apart from a real id. All six
        /// lookup values are bound as separate named parameters.
        /// </summary>
        public int? GetObjectIdByName(int databaseId, string schema, string tableName, string objectType, string columnName,
            string objectExternalId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("schema", schema)
                .AddParameter("name", tableName)
                .AddParameter("object_type", objectType)
                .AddParameter("column_name", columnName)
                .AddParameter("object_external_id", objectExternalId)
                .ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// columnId is nullable and is always bound, even when null; the three-argument overload
        /// below relies on this by passing null. notWithStatus is bound the same way when left at
        /// its default.
        /// </summary>
        public List<ColumnObject> GetTableColumns(int tableId, int? columnId, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
				.AddParameter("column_id", columnId)
				.AddParameter("not_status", notWithStatus)
				.SetCustomFieldsForSelect("", "CUSTOM_FIELDS")
				.ExecuteForObjects<ColumnObject>();
        }

        /// <summary>
        /// Has the same shape as GetTableColumns, but it narrows by a path string instead of a
        /// column id.
        /// </summary>
        public List<ColumnObject> GetTableColumnsByTableIdAndPath(int tableId, string path, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("path", path)
                .AddParameter("not_status", notWithStatus)
				.SetCustomFieldsForSelect("", "CUSTOM_FIELDS")
				.ExecuteForObjects<ColumnObject>();
        }

        /// <summary>
        /// Has the same pattern as the table queries but is keyed by report id, so the command text
        /// decides how report columns are found.
        /// </summary>
        public List<ColumnObject> GetReportColumns(int reportId, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("report_id", reportId)
                .AddParameter("not_status", notWithStatus)
                .SetCustomFieldsForSelect("", "CUSTOM_FIELDS")
				.ExecuteForObjects<ColumnObject>();
        }

		/// <summary>
		/// This overload only forwards with columnId = null. GetCurrentMethod is evaluated inside
		/// the four-argument overload, so both overloads reach GetCommand with the same method
		/// info.
		/// </summary>
		public List<ColumnObject> GetTableColumns(int tableId, string notWithStatus = null, DbTransaction transaction = null)
		{
			return GetTableColumns(tableId, null, notWithStatus, transaction);
		}

        /// <summary>
        /// objectTypes goes through AddCustomParameter under "TYPES" instead of AddParameter like
        /// the other values, so its format has to match what the command text expects at that
        /// point. path is bound as "column_path", not "path".
        /// </summary>
        public ColumnWithTableAndDatabaseObject GetObjectByName(int databaseId, string schema, string tableName,
            string objectTypes, string columnName, string path, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("schema", schema)
                .AddParameter("name", tableName)
                .AddCustomParameter("TYPES", objectTypes)
                .AddParameter("column_name", columnName)
                .AddParameter("column_path", path)
                .SetCustomFieldsForSelect("c", "CUSTOM_FIELDS")
				.ExecuteForObject<ColumnWithTableAndDatabaseObject>();
        }

        /// <summary>
        /// Reads only the "column_id" field of each row and yields those ints, without building any
        /// column objects.
        /// </summary>
        public IEnumerable<int> GetChildColumns(int columnId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .AddParameter("column_id", columnId)
                    .ExecuteForValues<int>("column_id");
        }

        /// <summary>
        /// Searches by column name alone, with no database or table scope, so the results can span
        /// many tables.
        /// </summary>
        public IEnumerable<ColumnViewObject> GetColumnsByColumnName(string name, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .AddParameter("name", name)
                    .SetCustomFieldsForSelect("c", "CUSTOM_FIELDS")
					.ExecuteForObjects<ColumnViewObject>();
        }

        /// <summary>
        /// Both this method and GetColumnsForLineageByDatabaseId filter by database id but map to
        /// different types (ColumnObject vs ColumnViewObject).
        /// </summary>
        public IEnumerable<ColumnObject> GetColumnsByDatabaseId(int databaseId, DbTransaction transaction = null)
        {
	        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
		        .AddParameter("database_id", databaseId)
		        .SetCustomFieldsForSelect("c", "CUSTOM_FIELDS")
		        .ExecuteForObjects<ColumnObject>();
        }

        public IEnumerable<ColumnObject> GetColumnsByTableId(int tableId, DbTransaction transaction = null)
        {
	        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
		        .AddParameter("table_id", tableId)
		        .SetCustomFieldsForSelect("c", "CUSTOM_FIELDS")
		        .ExecuteForObjects<ColumnObject>();
        }

        public IEnumerable<ColumnViewObject> GetColumnsForLineageByDatabaseId(int databaseId, DbTransaction transaction = null)
        {
	        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
		        .AddParameter("database_id", databaseId)
		        .SetCustomFieldsForSelect("c", "CUSTOM_FIELDS")
		        .ExecuteForObjects<ColumnViewObject>();
        }

        /// <summary>
        /// Uses the alias "cols" for custom fields, which matches GetColumnsDoc but not the "c"
        /// used elsewhere.
        /// </summary>
        public List<ColumnWithReferenceObject> GetColumnsWithReferences(int tableId, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("not_status", notWithStatus)
                .SetCustomFieldsForSelect("cols", "CUSTOM_FIELDS")
				.ExecuteForObjects<ColumnWithReferenceObject>();
        }

        public List<ColumnDocObject> GetColumnsDoc(int tableId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
				.SetCustomFieldsForSelect("cols", "CUSTOM_FIELDS")
				.ExecuteForObjects<ColumnDocObject>();
        }

        /// <summary>
        /// Returns a list, so several columns sharing one external id within a database all come
        /// back.
        /// </summary>
        public List<ColumnWithTableAndDatabaseObject> GetObjectsByExternalId(int databaseId, string externalId, DbTransaction transaction = null)
        {
	        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
		        .AddParameter("database_id", databaseId)
				.AddParameter("external_id", externalId)
				.SetCustomFieldsForSelect("c", "CUSTOM_FIELDS")
				.ExecuteForObjects<ColumnWithTableAndDatabaseObject>();
        }
    }
}
