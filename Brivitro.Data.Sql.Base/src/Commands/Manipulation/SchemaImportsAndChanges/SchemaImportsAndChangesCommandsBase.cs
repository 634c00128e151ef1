/*
 * Records schema import runs and their outcomes through named database commands. Each public
 * method builds one command with GetCommand, passing the calling method's MethodBase and an
 * optional transaction. It then adds named parameters, usually stamping the current user from
 * LoginStrategy, and executes the command. Inserts run inside RunTransactionally so the new row's
 * identity is read in the same transaction. Description updates for each object kind share one
 * command and differ only by a table name. Object-change updates run three commands in a fixed
 * order.
 */
using System;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.SchemaImportsAndChanges;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Helpers.Tools;
using Brivitro.Model.Data.Search;
using static Brivitro.Repository.Definitions.TablesDefinitions;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.SchemaImportsAndChanges
{
    /// <summary>
    /// Generic over the concrete DbConnection type; the new() constraint lets the base create
    /// connections of that type. All commands here come from the base GetCommand, keyed by the
    /// calling method.
    /// </summary>
    public class SchemaImportsAndChangesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ISchemaImportsAndChangesCommands where ConnectionType : DbConnection, new()
    {
        #region Constructors

        /// <summary>
        /// The string passed to the base is the fixed group key for this class's commands,
        /// alongside the configuration data.
        /// </summary>
        public SchemaImportsAndChangesCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Manipulation.SchemaImportsAndChanges")
        {

        }

        #endregion

        #region CRUD INSERT
        /// <summary>
        /// Adds one schema update row from the given model and returns the identity GetIdentity
        /// reads afterwards. Both created_by and modified_by are set to the current user.
        /// </summary>
        public int? InsertSchemaUpdate(SchemaUpdate schemaUpdate, DbTransaction transaction = null)
        {
            // Captured outside the lambda because GetCurrentMethod inside it would return the
            // lambda's own method, not InsertSchemaUpdate, and so would select the wrong command.
            var method = MethodBase.GetCurrentMethod();
            // RunTransactionally takes the caller's transaction, which may be null, and hands the
            // lambda the transaction to use. The insert and the identity read both use it.
            return RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                .AddParameter("type", schemaUpdate.Type)
                .AddParameter("repository_login", schemaUpdate.RepositoryLogin)
                .AddParameter("database_id", schemaUpdate.DatabaseId)
                .AddParameter("connection_database_type", schemaUpdate.ConnectionDatabaseType)
                .AddParameter("connection_host", schemaUpdate.ConnectionHost)
                .AddParameter("connection_user", schemaUpdate.ConnectionUser)
                .AddParameter("connection_port", schemaUpdate.ConnectionPort)
                .AddParameter("connection_service_name", schemaUpdate.ConnectionServiceName)
                .AddParameter("connection_database_name", schemaUpdate.ConnectionDatabaseName)
                .AddParameter("connection_dbms_version", schemaUpdate.ConnectionDBMSVersion)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("brivitro_application", schemaUpdate.ApplicationName)
                .AddParameter("brivitro_version", schemaUpdate.ApplicationVersion)
                .AddParameter("import_type", schemaUpdate.ImportType)
                .AddParameter("import_guid", schemaUpdate.ImportGuid)
                .AddParameter("execution_id", schemaUpdate.ExecutionId)
                .AddParameter("parser_version", schemaUpdate.ParserVersion)
                .ExecuteNonQueryManaged();
                // Read on the same transaction as the insert, so it refers to the row just added.
                return GetIdentity(internalTransaction);
            }, transaction);
        }
        #endregion

        #region CRUD UPDATE

        /// <summary>
        /// Each Update*Description wrapper below only picks a changes table name and forwards to
        /// UpdateDescription. The stored description, the user and the date are handled there.
        /// </summary>
        public void UpdateTableDescription(int updateId, string description, out string descriptionBy,
            out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(TablesChanges.TableName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }
        public void UpdateColumnDescription(int updateId, string description, out string descriptionBy,
            out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(ColumnsChanges.TableName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }
        public void UpdateRelationDescription(int updateId, string description, out string descriptionBy,
            out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(TablesRelationsChanges.TableName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }
        public void UpdateRelationColumnDescription(int updateId, string description, out string descriptionBy,
            out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(TablesRelationsColumnsChanges.TableName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }
        public void UpdateUniqueConstraintDescription(int updateId, string description, out string descriptionBy,
            out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(UniqueConstraintsChanges.TableName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }
        public void UpdateUniqueConstraintColumnDescription(int updateId, string description, out string descriptionBy,
            out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(UniqueConstraintsColumnsChanges.TableName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }
        public void UpdateTriggerDescription(int updateId, string description, out string descriptionBy,
            out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(TriggersChanges.TableName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }
        public void UpdateProcedureDescription(int updateId, string description, out string descriptionBy,
            out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(ProceduresChanges.TableName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }
        public void UpdateParameterDescription(int updateId, string description, out string descriptionBy,
            out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(ParametersChanges.TableName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }

        /// <summary>
        /// Unlike the wrappers above, this has its own command with no TABLE_NAME parameter. It
        /// writes the description on the schema update row itself, keyed by updateId.
        /// </summary>
        public void UpdateSchemaUpdateDescription(
            int updateId,
            string description,
            out string descriptionBy,
            out DateTime? descriptionDate,
            DbTransaction transaction = null)
        {
            // Set before the command runs so the caller gets the same user name that was written
            // as description_by.
            descriptionBy = LoginStrategy.GetUserName();

            DbParameter parameterOut;

            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("id", updateId)
                .AddParameter("description", description)
                .AddParameter("description_by", descriptionBy)
                .AddOutputDateTimeParameter(out parameterOut, "description_date")
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();

            // The date comes from the command's output parameter after execution. If parameterOut
            // is null, the caller gets a null date.
            descriptionDate = parameterOut?.GetNullableDateTimeValue();
        }

        public void UpdateReportDescription(
            int updateId,
            string description,
            out string descriptionBy,
            out DateTime? descriptionDate,
            DbTransaction transaction = null)
        {
            UpdateDescription(ReportsChanges.TableName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }

        /// <summary>
        /// Shared by all per-object description updates. GetCurrentMethod here always yields
        /// UpdateDescription, so every wrapper runs the same command. The target table is the only
        /// difference between them.
        /// </summary>
        protected void UpdateDescription(string tableName, int updateId, string description, out string descriptionBy,
            out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            descriptionBy = LoginStrategy.GetUserName();

            DbParameter parameterOut;

            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("id", updateId)
                .AddParameter("description", description)
                .AddParameter("description_by", descriptionBy)
                .AddOutputDateTimeParameter(out parameterOut, "description_date")
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();

            // Reads the date the command produced, rather than a local clock, so the caller sees
            // the stored value.
            descriptionDate = parameterOut?.GetNullableDateTimeValue();
        }

        /// <summary>
        /// Routes to one of two private commands. Passing a transaction argument resolves to the
        /// private overload, because a DbTransaction or null cannot convert to bool.
        /// </summary>
        public void SetEnabled(bool enabled, DbTransaction transaction = null)
        {
            if (enabled)
                SetEnabled(transaction);
            else
                SetDisabled(transaction);
        }

        /// <summary>
        /// Uses its own method identity, so enabling and disabling run separate commands that take
        /// only modified_by.
        /// </summary>
        private void SetEnabled(DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        private void SetDisabled(DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }


        /// <summary>
        /// Runs the tables, procedures and reports updates for one schema update in that order, all
        /// on the given transaction. If one throws, the later ones are not run.
        /// </summary>
        public void UpdateObjectChanges(int updateId, DbTransaction transaction = null)
        {
            // Each step below differs only by method identity, which selects its command. Each
            // passes update_id and the current user as both created_by and modified_by.
            UpdateObjectChangesForTables(updateId, transaction);
            UpdateObjectChangesForProcedures(updateId, transaction);
            UpdateObjectChangesForReports(updateId, transaction);
        }

        private void UpdateObjectChangesForTables(int updateId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("update_id", updateId)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        private void UpdateObjectChangesForProcedures(int updateId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("update_id", updateId)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        private void UpdateObjectChangesForReports(int updateId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("update_id", updateId)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Adds a named step with an initial status under a schema update and returns the new
        /// step's identity. It follows the same capture-then-run pattern as InsertSchemaUpdate.
        /// </summary>
        public int? InsertSchemaUpdateStep(int updateId, string name, string status, DbTransaction transaction = null)
        {
            // Must be taken here and not inside the lambda, or the command for the lambda's method
            // would be looked up instead.
            var method = MethodBase.GetCurrentMethod();
            return RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                .AddParameter("update_id", updateId)
                .AddParameter("name", name)
                .AddParameter("status", status)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
                // Read inside the same transaction as the step insert, so the id belongs to that
                // row.
                return GetIdentity(internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Updates a step found by its own id, not by updateId, setting its final status, object
        /// count and message. The values are passed through as given.
        /// </summary>
        public void UpdateSchemaUpdateStep(
            int stepId,
            string status,
            int objectsCount,
            string message,
            DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("step_id", stepId)
                .AddParameter("status", status)
                .AddParameter("objects_count", objectsCount)
                .AddParameter("message", message)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        public void UpdateSchemaUpdateEndTime(
            int updateId,
            DbTransaction transaction = null)
        {
            // Only the update id and modified_by are sent, so any end time value is set by the
            // command itself, not by this code.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("update_id", updateId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        #endregion

        #region CRUD SELECT

        #endregion

    }
}
