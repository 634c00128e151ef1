/*
 * Looks up the stored ids of synchronized procedures, reports and report columns, tables and table
 * columns, relations and unique constraints. Each lookup runs one command and reads either a
 * single scalar or, in one case, a whole column. Every command is built from an explicit prefix
 * such as "Synchronization.Tables.Tables" plus the current method, then named parameters are bound
 * to it. Several lookups come as a dispatcher that uses the external id when it is not blank and
 * otherwise falls back to name and schema. CheckingCommandsBase inherits these lookups and treats
 * a null id as an object not yet stored.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Commands.Common;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Common
{
    /// <summary>
    /// Each lookup takes a transaction argument that is forwarded to GetCommand, so callers can run
    /// the lookups inside an ongoing transaction.
    /// </summary>
    public class IdCommands<ConnectionType> : CommandsBase<ConnectionType>
        where ConnectionType : DbConnection, new()

    {
        #region Procedures

        /// <summary>
        /// A blank or whitespace externalId chooses the name-and-schema query; otherwise name and
        /// schema are not sent at all.
        /// </summary>
        public int? GetProcedureId(string name, string schema, string externalId, int databaseId, string objectType, DbTransaction transaction)
        {
            if (string.IsNullOrWhiteSpace(externalId))
            {
                return GetProcedureId(name, schema, databaseId, objectType, transaction);
            }
            else
            {
                return GetProcedureIdOnExternalId(externalId, databaseId, objectType, transaction);
            }
        }

        public int? GetProcedureId(string name, string schema, int databaseId, string objectType, DbTransaction transaction)
        {
            // Both procedure queries use the same prefix, so the method argument is the only input
            // to GetCommand that differs between them.
            var command = GetCommand("Synchronization.Procedures.Procedures", System.Reflection.MethodBase.GetCurrentMethod(), transaction);

            return command
                .AddParameter("name", name)
                .AddParameter("schema", schema)
                .AddParameter("database_id", databaseId)
                .AddParameter("object_type", objectType)
                .ExecuteScalarManaged<int?>();
        }

        public int? GetProcedureIdOnExternalId(string externalId, int databaseId, string objectType, DbTransaction transaction)
        {
            var command = GetCommand("Synchronization.Procedures.Procedures", System.Reflection.MethodBase.GetCurrentMethod(), transaction);

            return command
                .AddParameter("external_id", externalId)
                .AddParameter("database_id", databaseId)
                .AddParameter("object_type", objectType)
                .ExecuteScalarManaged<int?>();
        }

        /// <returns>Procedure Id</returns>
        public int? GetProcedureId(ObjectNameSchemaId item, DbTransaction transaction = null)
        {
            // With five arguments this resolves to the name-and-schema overload, so BaseId becomes
            // the database id and object_type is bound as null.
            return GetProcedureId(item.BaseName, item.BaseSchema, item.BaseId, null, transaction);
        }
        #endregion

        #region Reports

        /// <summary>
        /// Always sends external id, name and schema together, with no blank-externalId switch, so
        /// a blank externalId is still bound as given.
        /// </summary>
        public int? GetReportId(string externalId, int databaseId, string objectType, string schema, string name, DbTransaction transaction)
        {
            var command = GetCommand("Synchronization.Reports.Reports", System.Reflection.MethodBase.GetCurrentMethod(), transaction);

            return command
                .AddParameter("external_id", externalId)
                .AddParameter("database_id", databaseId)
                .AddParameter("object_type", objectType)
                .AddParameter("schema", schema)
                .AddParameter("name", name)
                .ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// Looks a column up within one report by external id; parentId may be null and is bound as
        /// given.
        /// </summary>
        public int? GetReportColumnIdBasedOnExternalId(string externalId, int reportId, int? parentId, DbTransaction transaction = null)
        {
            return GetCommand("Synchronization.Reports.Columns", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("external_id", externalId)
                .AddParameter("report_id", reportId)
                .AddParameter("parent_id", parentId)
                .ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// Same shape as the external-id variant but matches on column name; both use the
        /// "Synchronization.Reports.Columns" prefix.
        /// </summary>
        public int? GetReportColumnId(string name, int reportId, int? parentId, DbTransaction transaction = null)
        {
            return GetCommand("Synchronization.Reports.Columns", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("name", name)
                .AddParameter("report_id", reportId)
                .AddParameter("parent_id", parentId)
                .ExecuteScalarManaged<int?>();
        }

        #endregion Reports

        #region Tables

        /// <summary>
        /// Same dispatch as GetProcedureId, but externalId is in fifth place; CheckSynchronization
        /// uses the result to decide between "N" and a synchronized check.
        /// </summary>
        public int? GetTableId(string name, string schema, int databaseId, string objectType, string externalId, DbTransaction transaction = null)
        {
            if (string.IsNullOrWhiteSpace(externalId))
            {
                return GetTableId(name, schema, databaseId, objectType, transaction);
            }
            else
            {
                return GetTableIdBasedOnExternalId(externalId, databaseId, objectType, transaction);
            }
        }

        public int? GetTableId(string name, string schema, int databaseId, string objectType, DbTransaction transaction = null)
        {
            return GetCommand("Synchronization.Tables.Tables", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("name", name)
            .AddParameter("schema", schema)
            .AddParameter("database_id", databaseId)
            .AddParameter("object_type", objectType)
            .ExecuteScalarManaged<int?>();
        }

        /// <returns>Table Id</returns>
        public int? GetTableIdBasedOnExternalId(string externalId, int databaseId, string objectType, DbTransaction transaction = null)
        {
            return GetCommand("Synchronization.Tables.Tables", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("external_id", externalId)
            .AddParameter("database_id", databaseId)
            .AddParameter("object_type", objectType)
            .ExecuteScalarManaged<int?>();
        }

        /// <returns>Table Id</returns>
        public int? GetTableId(ObjectNameSchemaId item, DbTransaction transaction = null)
        {
            // Resolves to the five-argument name-and-schema overload, so object_type is bound as
            // null and BaseId is used as the database id.
            return GetTableId(item.BaseName, item.BaseSchema, item.BaseId, null, transaction);
        }


        /// <summary>
        /// Identifies the database by name and host instead of by id. It returns every table_id
        /// value read by ExecuteForValues, so the list can hold several ids or none.
        /// </summary>
        public List<int?> GetTableIdFromDatabaseByDatabaseName(string name, string schema, string databaseName, string databaseHost, string objectType, DbTransaction transaction = null)
        {
            return GetCommand("Synchronization.Tables.Tables", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("name", name)
            .AddParameter("schema", schema)
            .AddParameter("database_name", databaseName)
            .AddParameter("database_host", databaseHost)
            .AddParameter("object_type", objectType)
            .ExecuteForValues<int?>("table_id");
        }

        #endregion Tables

        #region Columns

        /// <summary>
        /// Name-based column lookup within one table; parent_id is bound even when parentId is
        /// null.
        /// </summary>
        public int? GetColumnId(string name, int tableId, int? parentId, DbTransaction transaction = null)
        {
            return GetCommand("Synchronization.Tables.Columns", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("name", name)
            .AddParameter("table_id", tableId)
            .AddParameter("parent_id", parentId)
            .ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// External-id counterpart of GetColumnId; it has no dispatcher, so the caller chooses
        /// between the two.
        /// </summary>
        public int? GetColumnIdBasedOnExternalId(string externalId, int tableId, int? parentId, DbTransaction transaction = null)
        {
            return GetCommand("Synchronization.Tables.Columns", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("external_id", externalId)
            .AddParameter("table_id", tableId)
            .AddParameter("parent_id", parentId)
            .ExecuteScalarManaged<int?>();
        }


        /// <summary>
        /// Shortcut that binds parent_id as null through the four-argument overload.
        /// </summary>
        public int? GetColumnId(string name, int tableId, DbTransaction transaction = null)
        {
            return GetColumnId(name, tableId, null, transaction);
        }

        #endregion Columns

        #region Relations

        /// <summary>
        /// The parameter names put the primary-key table first, so callers must pass pkTableId
        /// before fkTableId.
        /// </summary>
        public int? GetRelationId(string name, int pkTableId, int fkTableId, DbTransaction transaction = null)
        {
            return GetCommand("Synchronization.Tables.Relations.Relations", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("name", name)
            .AddParameter("table_pk_id", pkTableId)
            .AddParameter("table_fk_id", fkTableId)
            .ExecuteScalarManaged<int?>();
        }

        #endregion Relations

        #region Constraints

        /// <summary>
        /// Looks up a unique constraint by its name within one table.
        /// </summary>
        public int? GetUniqueConstraintId(string name, int tableId, DbTransaction transaction = null)
        {
            return GetCommand("Synchronization.Tables.Constraints.Constraints", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("name", name)
                .AddParameter("table_id", tableId)
                .ExecuteScalarManaged<int?>();
        }

        #endregion Constraints

        /// <summary>
        /// Unlike the other column lookups, this one binds the column path alongside the table id
        /// and column name.
        /// </summary>
        public int? GetColumnParentId(int tableId, string columnPath, string columnName, DbTransaction transaction = null)
        {
            return GetCommand("Synchronization.Tables.Columns", System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("path", columnPath)
                .AddParameter("name", columnName)
                .ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// The prefix goes to CommandsBase. CheckingCommandsBase passes "Synchronization.Checking",
        /// while the lookups here name their own prefix on each call.
        /// </summary>
        public IdCommands(ConfigurationDataBase configurationData, string commandsPrefix) : base(configurationData, commandsPrefix)
        {
        }
    }
}
