/*
 * Moves metadata about database objects into staging tables named tmp_import_* and clears them
 * again. Three public Insert...MetadataForSynchronization methods each run a fixed sequence of
 * private bulk inserts, one per kind of object, and TruncateTmpImportTables runs a fixed sequence
 * of fourteen private deletes keyed by database id and update id. Within one public call, every
 * step receives the same transaction object from RunTransactionally. Most bulk inserts choose
 * between a plain and a custom-field operation using withCustomFields, then bind identical field
 * lists in both branches. The two column-link inserts always use the plain operation.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.ImportTables
{
    /// <summary> 
    /// Argument: CionnectionType
    /// </summary>
    public class ImportTablesCommandBase<ConnectionType> : CommandsBase<ConnectionType>, IImportTablesCommandBase where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// configurationData goes straight to CommandsBase, together with a fixed string that
        /// repeats the tail of this class's namespace. The constructor keeps no state of its own,
        /// so instances for the same ConnectionType differ only in the configuration they are
        /// given.
        /// </summary>
        public ImportTablesCommandBase(ConfigurationDataBase configurationData) : base(configurationData, "Manipulation.ImportTables")
        {

        }

        #region Insert for synchronization

        /// <summary>
        /// Loads one batch of table metadata in this order: tables, their columns, triggers and
        /// unique constraints, constraint columns, relations, then relation columns. Rows that
        /// belong to an owner name it by object name, schema, type, external id and database id
        /// rather than by a generated key, so each step needs only its own array. withCustomFields
        /// is forwarded to every step that has a custom-field variant; the constraint-column and
        /// relation-column steps never see it.
        /// </summary>
        public void InsertTablesMetadataForSynchronization(TableForSynchronization[] tablesForSynchronization, ColumnForSynchronization[] columnsForSynchronization,
        TriggerForSynchronization[] triggersForSynchronization, UniqueConstraintForSynchronization[] uniqueConstraintsForSynchronization, UniqueConstraintColumnForSynchronization[] uniqueConstraintsColumnForSynchronization,
        RelationForSynchronization[] relationsForSynchronization, RelationColumnForSynchronization[] relationsColumnsForSynchronization, bool withCustomFields, DbTransaction transaction = null)
        {
            // RunTransactionally receives the caller's optional transaction and hands one
            // DbTransaction, internalTransaction, to the lambda. Every step below uses that
            // object, so all seven inserts share it. What happens when transaction is null is
            // decided inside RunTransactionally.
            RunTransactionally(internalTransaction =>
            {
                // Tables go first. The following steps write rows whose object_name, object_schema
                // and object_type fields refer back to these tables.
                InsertTablesForSynchronization(tablesForSynchronization, withCustomFields, internalTransaction);
                // The same column helper serves the report path, so columns from both paths land
                // in one staging table. They are told apart there only by their object fields and
                // ids.
                InsertColumnsForSynchronization(columnsForSynchronization, withCustomFields, internalTransaction);
                InsertTriggersForSynchronization(triggersForSynchronization, withCustomFields, internalTransaction);
                InsertUniqueConstraintsForSynchronization(uniqueConstraintsForSynchronization, withCustomFields, internalTransaction);
                // No withCustomFields argument is passed, because this helper always uses the
                // plain bulk insert.
                InsertUniqueConstraintsColumnsForSynchronization(uniqueConstraintsColumnForSynchronization, internalTransaction);
                // Relation rows carry the database name, schema and table name of both ends, along
                // with the is_pk_/is_fk_from_current_database flags.
                InsertRelationshipsForSynchronization(relationsForSynchronization, withCustomFields, internalTransaction);
                // Like the constraint-column step, this one always uses the plain bulk insert.
                InsertRelationshipsColumnsForSynchronization(relationsColumnsForSynchronization, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Loads report metadata: reports first, then the columns and parameters that refer back to
        /// them by base name, schema, type and external id. Columns and parameters go to
        /// tmp_import_columns and tmp_import_parameters, the same staging tables the table and
        /// procedure paths fill.
        /// </summary>
        public void InsertReportsMetadataForSynchronization(ReportForSynchronization[] reportsForSynchronization, ColumnForSynchronization[] columnsForSynchronization,
            ParameterForSynchronization[] parametersForSynchronization, bool withCustomFields, DbTransaction transaction = null)
        {
            // As in the table path, the three steps share the one internalTransaction object
            // supplied by RunTransactionally.
            RunTransactionally(internalTransaction =>
            {
                InsertReportsForSynchronization(reportsForSynchronization, withCustomFields, internalTransaction);
                // This is the same helper the table path calls, so the mapping of column rows is
                // identical whichever path writes them.
                InsertColumnsForSynchronization(columnsForSynchronization, withCustomFields, internalTransaction);
                // Parameters go through the helper that the procedure path also uses.
                InsertParametersForSynchronization(parametersForSynchronization, withCustomFields, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Loads procedure metadata: procedures first, then their parameters. Both steps run on one
        /// transaction object and honour withCustomFields.
        /// </summary>
        public void InsertProceduresMetadataForSynchronization(ProcedureForSynchronization[] proceduresForSynchronization,
            ParameterForSynchronization[] parametersForSynchronization, bool withCustomFields, DbTransaction transaction = null)
        {
            // Both inserts receive internalTransaction, not the raw transaction argument.
            RunTransactionally(internalTransaction =>
            {
                InsertProceduresForSynchronization(proceduresForSynchronization, withCustomFields, internalTransaction);
                InsertParametersForSynchronization(parametersForSynchronization, withCustomFields, internalTransaction);
            }, transaction);
        }
        #endregion

        #region DELETE
        /// <summary>
        /// Clears the staging rows of one import run by executing fourteen parameterised deletes,
        /// one per private Delete method. The set covers each kind of object the Insert methods
        /// stage, plus change history, staging relations and dependencies. Every delete except the
        /// dependencies delete is scoped by both databaseId and updateId.
        /// </summary>
        public void TruncateTmpImportTables(int databaseId, int updateId, DbTransaction transaction = null)
        {
            // All fourteen deletes share internalTransaction. Each ...Columns delete runs before
            // the delete for its owner (relation columns before relations, constraint columns
            // before constraints), and tables, reports and procedures are removed after the rows
            // that name them. Keep that pattern when adding a step.
            RunTransactionally(internalTransaction =>
            {
                // Change history is cleared first, before any staged object rows.
                DeleteTmpImportChangesHistory(databaseId, updateId, internalTransaction);
                // The staging-relation columns delete runs before the staging-relation tables
                // delete that follows it.
                DeleteTmpImportStagingRelationsColumns(databaseId, updateId, internalTransaction);
                DeleteTmpImportStagingRelationsTables(databaseId, updateId, internalTransaction);
                DeleteTmpImportColumns(databaseId, updateId, internalTransaction);
                DeleteTmpImportTriggers(databaseId, updateId, internalTransaction);
                DeleteTmpImportUniqueConstraintsColumns(databaseId, updateId, internalTransaction);
                DeleteTmpImportUniqueConstraints(databaseId, updateId, internalTransaction);
                DeleteTmpImportParameters(databaseId, updateId, internalTransaction);
                DeleteTmpImportRelationsColumns(databaseId, updateId, internalTransaction);
                DeleteTmpImportRelations(databaseId, updateId, internalTransaction);
                // Tables are deleted only after the columns, triggers, constraints and relations
                // that refer to them.
                DeleteTmpImportTables(databaseId, updateId, internalTransaction);
                DeleteTmpImportReports(databaseId, updateId, internalTransaction);
                DeleteTmpImportProcedures(databaseId, updateId, internalTransaction);
                // Only updateId is passed here, so this delete is scoped by the update alone and
                // ignores databaseId.
                DeleteTmpImportDependencies(updateId, internalTransaction);
            }, transaction);

        }

        /// <summary>
        /// Every private Delete method follows the same pattern. It reflects on itself, lets
        /// GetCommand build a command for that method on the given transaction, binds the ids and
        /// executes without reading results. Because the bodies are identical, which statement runs
        /// depends only on the MethodBase handed to GetCommand.
        /// </summary>
        private void DeleteTmpImportChangesHistory(int databaseId, int updateId, DbTransaction transaction = null)
        {
            // GetCurrentMethod returns this method's own MethodBase, so renaming the method
            // changes what GetCommand receives.
            var method = MethodBase.GetCurrentMethod();
            // transaction defaults to null, but TruncateTmpImportTables always passes its
            // internalTransaction here.
            var command = GetCommand(method, transaction);
            // Both ids are bound by name as plain ints. There is no range or sign check here, so a
            // zero or negative id is sent as is.
            command.AddParameter("database_id", databaseId);
            command.AddParameter("update_id", updateId);
            // The affected-row count is not read, so deleting no rows is treated the same as
            // deleting many.
            command.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same pattern as DeleteTmpImportChangesHistory. In the truncate sequence it runs after
        /// the column, trigger, constraint, parameter and relation deletes.
        /// </summary>
        private void DeleteTmpImportTables(int databaseId, int updateId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            var command = GetCommand(method, transaction);
            command.AddParameter("database_id", databaseId);
            command.AddParameter("update_id", updateId);
            command.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Runs after the table delete and before the procedure delete, and binds the same two ids.
        /// </summary>
        private void DeleteTmpImportReports(int databaseId, int updateId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            var command = GetCommand(method, transaction);
            command.AddParameter("database_id", databaseId);
            command.AddParameter("update_id", updateId);
            command.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same pattern. It is the last delete in the sequence that is scoped by databaseId.
        /// </summary>
        private void DeleteTmpImportProcedures(int databaseId, int updateId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            var command = GetCommand(method, transaction);
            command.AddParameter("database_id", databaseId);
            command.AddParameter("update_id", updateId);
            command.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same body as its neighbours. Its place ahead of DeleteTmpImportStagingRelationsTables is
        /// set by the truncate sequence, not here.
        /// </summary>
        private void DeleteTmpImportStagingRelationsColumns(int databaseId, int updateId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            var command = GetCommand(method, transaction);
            command.AddParameter("database_id", databaseId);
            command.AddParameter("update_id", updateId);
            command.ExecuteNonQueryManaged();
        }

        private void DeleteTmpImportStagingRelationsTables(int databaseId, int updateId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            var command = GetCommand(method, transaction);
            command.AddParameter("database_id", databaseId);
            command.AddParameter("update_id", updateId);
            command.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Column rows are cleared before triggers and constraints, and long before the tables they
        /// name.
        /// </summary>
        private void DeleteTmpImportColumns(int databaseId, int updateId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            var command = GetCommand(method, transaction);
            command.AddParameter("database_id", databaseId);
            command.AddParameter("update_id", updateId);
            command.ExecuteNonQueryManaged();
        }

        private void DeleteTmpImportTriggers(int databaseId, int updateId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            var command = GetCommand(method, transaction);
            command.AddParameter("database_id", databaseId);
            command.AddParameter("update_id", updateId);
            command.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Runs before DeleteTmpImportUniqueConstraints, keeping constraint members ahead of their
        /// constraints.
        /// </summary>
        private void DeleteTmpImportUniqueConstraintsColumns(int databaseId, int updateId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            var command = GetCommand(method, transaction);
            command.AddParameter("database_id", databaseId);
            command.AddParameter("update_id", updateId);
            command.ExecuteNonQueryManaged();
        }

        private void DeleteTmpImportUniqueConstraints(int databaseId, int updateId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            var command = GetCommand(method, transaction);
            command.AddParameter("database_id", databaseId);
            command.AddParameter("update_id", updateId);
            command.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Clears parameter rows, which both the report and the procedure insert paths write.
        /// </summary>
        private void DeleteTmpImportParameters(int databaseId, int updateId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            var command = GetCommand(method, transaction);
            command.AddParameter("database_id", databaseId);
            command.AddParameter("update_id", updateId);
            command.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Runs before DeleteTmpImportRelations, keeping relation members ahead of their relations.
        /// </summary>
        private void DeleteTmpImportRelationsColumns(int databaseId, int updateId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            var command = GetCommand(method, transaction);
            command.AddParameter("database_id", databaseId);
            command.AddParameter("update_id", updateId);
            command.ExecuteNonQueryManaged();
        }

        private void DeleteTmpImportRelations(int databaseId, int updateId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            var command = GetCommand(method, transaction);
            command.AddParameter("database_id", databaseId);
            command.AddParameter("update_id", updateId);
            command.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Unlike every other Delete method, this one binds only update_id and never sends a
        /// database id.
        /// </summary>
        private void DeleteTmpImportDependencies(int updateId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            var command = GetCommand(method, transaction);
            command.AddParameter("update_id", updateId);
            command.ExecuteNonQueryManaged();
        }
        #endregion


        /// <summary>
        /// Maps ColumnForSynchronization items onto tmp_import_columns. Each row names its owning
        /// object through object_type, object_name, object_schema, object_external_id and
        /// database_id (taken from BaseId). That is how one staging table holds columns written by
        /// both the table and the report paths.
        /// </summary>
        private void InsertColumnsForSynchronization(ColumnForSynchronization[] items, bool withCustomFields, DbTransaction transaction = null)
        {
            // Declared before the branch so that a single BulkInsertObjects call serves both
            // variants. The branches differ only in the factory method that starts the chain.
            BulkInsertCommand<ColumnForSynchronization, ConnectionType> operation;
            // false selects CreateBulkInsertOperation and true selects
            // CreateBulkInsertWithCFOperation. The AddField lists in the two branches are
            // identical, so a field added to one must also be added to the other.
            if (!withCustomFields)
            {
                // Blank or whitespace ids are sent as null: an ExternalId of "  " becomes null,
                // while "c1" stays "c1". This applies to object_external_id, external_id and
                // parent_external_id. A null Position becomes DBNull.Value, so an ordinal_position
                // of 3 is sent as 3 and a missing one as a database null. Each AddField pairs a
                // staging column with a declared CLR type and a selector applied to each item.
                operation = CreateBulkInsertOperation<ColumnForSynchronization>("tmp_import_columns")
                    .AddField("object_type", typeof(string), x => x.BaseObjectType)
                    .AddField("object_name", typeof(string), x => x.BaseName)
                    .AddField("object_schema", typeof(string), x => x.BaseSchema)
                    .AddField("object_external_id", typeof(string),
                        x => !String.IsNullOrWhiteSpace(x.BaseExternalId) ? x.BaseExternalId : null)
                    .AddField("database_id", typeof(int), x => x.BaseId)
                    .AddField("name", typeof(string), x => x.Name)
                    .AddField("ordinal_position", typeof(int), x => x.Position != null ? x.Position : DBNull.Value)
                    .AddField("datatype", typeof(string), x => x.DataType)
                    .AddField("description", typeof(string), x => x.Description)
                    .AddField("description_source", typeof(string), x => x.DescriptionSource)
                    .AddField("constraint_type", typeof(string), x => x.ConstraintType)
                    .AddField("data_length", typeof(string), x => x.DataLength)
                    .AddField("nullable", typeof(bool), x => x.IsNullable)
                    .AddField("default_value", typeof(string), x => x.DefaultValue)
                    .AddField("is_identity", typeof(bool), x => x.IsIdentity)
                    .AddField("is_computed", typeof(bool), x => x.IsComputed)
                    .AddField("computed_formula", typeof(string), x => x.ComputedFormula)
                    .AddField("default_def", typeof(string), x => x.DefaultDef)
                    .AddField("identity_def", typeof(string), x => x.IdentityDef)
                    .AddField("path", typeof(string), x => x.Path)
                    .AddField("level", typeof(int), x => x.Level)
                    .AddField("item_type", typeof(string), x => x.Type)
                    .AddField("title", typeof(string), x => x.Title)
                    .AddField("external_id", typeof(string), x => !String.IsNullOrWhiteSpace(x.ExternalId) ? x.ExternalId : null)
                    .AddField("parent_external_id", typeof(string), x => !String.IsNullOrWhiteSpace(x.ParentExternalId) ? x.ParentExternalId : null)
                    .AddField("update_id", typeof(int), x => x.UpdateId);
            }
            else
            {
                // Custom-field variant of the column mapping, with the same fields, null handling
                // and table name as the plain branch.
                operation = CreateBulkInsertWithCFOperation<ColumnForSynchronization>("tmp_import_columns")
                    .AddField("object_type", typeof(string), x => x.BaseObjectType)
                    .AddField("object_name", typeof(string), x => x.BaseName)
                    .AddField("object_schema", typeof(string), x => x.BaseSchema)
                    .AddField("object_external_id", typeof(string),
                        x => !String.IsNullOrWhiteSpace(x.BaseExternalId) ? x.BaseExternalId : null)
                    .AddField("database_id", typeof(int), x => x.BaseId)
                    .AddField("name", typeof(string), x => x.Name)
                    .AddField("ordinal_position", typeof(int), x => x.Position != null ? x.Position : DBNull.Value)
                    .AddField("datatype", typeof(string), x => x.DataType)
                    .AddField("description", typeof(string), x => x.Description)
                    .AddField("description_source", typeof(string), x => x.DescriptionSource)
                    .AddField("constraint_type", typeof(string), x => x.ConstraintType)
                    .AddField("data_length", typeof(string), x => x.DataLength)
                    .AddField("nullable", typeof(bool), x => x.IsNullable)
                    .AddField("default_value", typeof(string), x => x.DefaultValue)
                    .AddField("is_identity", typeof(bool), x => x.IsIdentity)
                    .AddField("is_computed", typeof(bool), x => x.IsComputed)
                    .AddField("computed_formula", typeof(string), x => x.ComputedFormula)
                    .AddField("default_def", typeof(string), x => x.DefaultDef)
                    .AddField("identity_def", typeof(string), x => x.IdentityDef)
                    .AddField("path", typeof(string), x => x.Path)
                    .AddField("level", typeof(int), x => x.Level)
                    .AddField("item_type", typeof(string), x => x.Type)
                    .AddField("title", typeof(string), x => x.Title)
                    .AddField("external_id", typeof(string), x => !String.IsNullOrWhiteSpace(x.ExternalId) ? x.ExternalId : null)
                    .AddField("parent_external_id", typeof(string), x => !String.IsNullOrWhiteSpace(x.ParentExternalId) ? x.ParentExternalId : null)
                    .AddField("update_id", typeof(int), x => x.UpdateId);
            }

            // Sends the items array under the supplied transaction through whichever operation the
            // branch built.
            operation.BulkInsertObjects(items, transaction);
        }

        /// <summary>
        /// Maps the parameters of reports and procedures onto tmp_import_parameters. Each row names
        /// its owner like a column row does: base object type, name, schema, a blank-to-null
        /// external id, and BaseId as database_id.
        /// </summary>
        private void InsertParametersForSynchronization(ParameterForSynchronization[] items, bool withCustomFields, DbTransaction transaction = null)
        {
            BulkInsertCommand<ParameterForSynchronization, ConnectionType> operation;
            // As with columns, the flag only picks the factory; both branches bind the same
            // thirteen fields.
            if (!withCustomFields)
            {
                // ordinal_position, datatype, data_length and parameter_mode pass through
                // unchanged. Only object_external_id gets the blank-to-null rewrite.
                operation = CreateBulkInsertOperation<ParameterForSynchronization>("tmp_import_parameters")
                .AddField("object_type", typeof(string), x => x.BaseObjectType)
                .AddField("object_name", typeof(string), x => x.BaseName)
                .AddField("object_schema", typeof(string), x => x.BaseSchema)
                .AddField("object_external_id", typeof(string), x => !String.IsNullOrWhiteSpace(x.BaseExternalId) ? x.BaseExternalId : null)
                .AddField("database_id", typeof(int), x => x.BaseId)
                .AddField("name", typeof(string), x => x.Name)
                .AddField("ordinal_position", typeof(int), x => x.Position)
                .AddField("datatype", typeof(string), x => x.DataType)
                .AddField("description", typeof(string), x => x.Description)
                .AddField("description_source", typeof(string), x => x.DescriptionSource)
                .AddField("data_length", typeof(string), x => x.DataLength)
                .AddField("parameter_mode", typeof(string), x => x.ParameterMode)
                .AddField("update_id", typeof(int), x => x.UpdateId);
            }
            else
            {
                // Custom-field branch. Keep its field list in step with the plain branch above.
                operation = CreateBulkInsertWithCFOperation<ParameterForSynchronization>("tmp_import_parameters")
                .AddField("object_type", typeof(string), x => x.BaseObjectType)
                .AddField("object_name", typeof(string), x => x.BaseName)
                .AddField("object_schema", typeof(string), x => x.BaseSchema)
                .AddField("object_external_id", typeof(string), x => !String.IsNullOrWhiteSpace(x.BaseExternalId) ? x.BaseExternalId : null)
                .AddField("database_id", typeof(int), x => x.BaseId)
                .AddField("name", typeof(string), x => x.Name)
                .AddField("ordinal_position", typeof(int), x => x.Position)
                .AddField("datatype", typeof(string), x => x.DataType)
                .AddField("description", typeof(string), x => x.Description)
                .AddField("description_source", typeof(string), x => x.DescriptionSource)
                .AddField("data_length", typeof(string), x => x.DataLength)
                .AddField("parameter_mode", typeof(string), x => x.ParameterMode)
                .AddField("update_id", typeof(int), x => x.UpdateId);
            }
            // One bulk insert covers every parameter in items, under the transaction handed down
            // from the public method.
            operation.BulkInsertObjects(items, transaction);
        }

        /// <summary>
        /// Maps procedures onto tmp_import_procedures. Unlike column and parameter rows, a
        /// procedure row carries its own identity (name, schema, external_id, database_id). It also
        /// carries optional parent_object_* fields that name an owning object, plus definition text
        /// with its checksum and parser details.
        /// </summary>
        private void InsertProceduresForSynchronization(ProcedureForSynchronization[] items, bool withCustomFields, DbTransaction transaction = null)
        {
            BulkInsertCommand<ProcedureForSynchronization, ConnectionType> operation;
            // Same flag rule as the other helpers: only the starting factory changes, and the
            // twenty-five fields are shared.
            if (!withCustomFields)
            {
                // LinkedSourceId and the two dbms dates become DBNull.Value when null, so a
                // LinkedSourceId of 7 is sent as 7 and a missing one as a database null.
                // Type.GetType("System.DateTime") resolves to the same type as typeof(DateTime).
                // Only external_id is rewritten from blank to null; the parent_object_* values
                // pass through as they are.
                operation = CreateBulkInsertOperation<ProcedureForSynchronization>("tmp_import_procedures")
                .AddField("name", typeof(string), x => x.Name)
                .AddField("schema", typeof(string), x => x.Schema)
                .AddField("title", typeof(string), x => x.Title)
                .AddField("external_id", typeof(string), x => !String.IsNullOrWhiteSpace(x.ExternalId) ? x.ExternalId : null)
                .AddField("database_id", typeof(int), x => x.DatabaseId)
                .AddField("linked_source_id", typeof(int), x => x.LinkedSourceId == null ? DBNull.Value : x.LinkedSourceId)
                .AddField("description", typeof(string), x => x.Description)
                .AddField("description_plain", typeof(string), x => x.DescriptionPlain)
                .AddField("description_source", typeof(string), x => x.DescriptionSource)
                .AddField("definition", typeof(string), x => x.Definition)
                .AddField("definition_checksum", typeof(string), x => x.DefinitionChecksum)
                .AddField("definition_parser_version", typeof(string), x => x.DefinitionParserVersion)
                .AddField("definition_parser_sql_dialect", typeof(string), x => x.DefinitionParserSqlDialect)
                .AddField("language", typeof(string), x => x.Language)
                .AddField("object_type", typeof(string), x => x.ObjectType)
                .AddField("subtype", typeof(string), x => x.Subtype)
                .AddField("dbms_creation_date", Type.GetType("System.DateTime"), x => x.DbmsCreationDate == null ? DBNull.Value : x.DbmsCreationDate)
                .AddField("dbms_last_modification_date", Type.GetType("System.DateTime"), x => x.DbmsModificationDate == null ? DBNull.Value : x.DbmsModificationDate)
                .AddField("status", typeof(string), x => x.Status)
                .AddField("function_type", typeof(string), x => x.FunctionType)
                .AddField("update_id", typeof(int), x => x.UpdateId)
                .AddField("parent_object_external_id", typeof(string), x => x.ParentObjectExternalId)
                .AddField("parent_object_schema", typeof(string), x => x.ParentObjectSchema)
                .AddField("parent_object_name", typeof(string), x => x.ParentObjectName)
                .AddField("parent_object_type", typeof(string), x => x.ParentObjectType);
            }
            else
            {
                // Custom-field branch with the same twenty-five fields and the same null
                // conversions.
                operation = CreateBulkInsertWithCFOperation<ProcedureForSynchronization>("tmp_import_procedures")
                .AddField("name", typeof(string), x => x.Name)
                .AddField("schema", typeof(string), x => x.Schema)
                .AddField("title", typeof(string), x => x.Title)
                .AddField("external_id", typeof(string), x => !String.IsNullOrWhiteSpace(x.ExternalId) ? x.ExternalId : null)
                .AddField("database_id", typeof(int), x => x.DatabaseId)
                .AddField("linked_source_id", typeof(int), x => x.LinkedSourceId == null ? DBNull.Value : x.LinkedSourceId)
                .AddField("description", typeof(string), x => x.Description)
                .AddField("description_plain", typeof(string), x => x.DescriptionPlain)
                .AddField("description_source", typeof(string), x => x.DescriptionSource)
                .AddField("definition", typeof(string), x => x.Definition)
                .AddField("definition_checksum", typeof(string), x => x.DefinitionChecksum)
                .AddField("definition_parser_version", typeof(string), x => x.DefinitionParserVersion)
                .AddField("definition_parser_sql_dialect", typeof(string), x => x.DefinitionParserSqlDialect)
                .AddField("language", typeof(string), x => x.Language)
                .AddField("object_type", typeof(string), x => x.ObjectType)
                .AddField("subtype", typeof(string), x => x.Subtype)
                .AddField("dbms_creation_date", Type.GetType("System.DateTime"), x => x.DbmsCreationDate == null ? DBNull.Value : x.DbmsCreationDate)
                .AddField("dbms_last_modification_date", Type.GetType("System.DateTime"), x => x.DbmsModificationDate == null ? DBNull.Value : x.DbmsModificationDate)
                .AddField("status", typeof(string), x => x.Status)
                .AddField("function_type", typeof(string), x => x.FunctionType)
                .AddField("update_id", typeof(int), x => x.UpdateId)
                .AddField("parent_object_external_id", typeof(string), x => x.ParentObjectExternalId)
                .AddField("parent_object_schema", typeof(string), x => x.ParentObjectSchema)
                .AddField("parent_object_name", typeof(string), x => x.ParentObjectName)
                .AddField("parent_object_type", typeof(string), x => x.ParentObjectType);
            }
            // Executes the chosen operation for all procedures in one call.
            operation.BulkInsertObjects(items, transaction);
        }

        /// <summary>
        /// Maps relations onto tmp_import_relations. Each row describes both ends by database name,
        /// schema and table name, together with the pk_type and fk_type values and the
        /// is_pk_/is_fk_from_current_database flags. No external ids are sent for relations.
        /// </summary>
        private void InsertRelationshipsForSynchronization(RelationForSynchronization[] items, bool withCustomFields, DbTransaction transaction = null)
        {
            BulkInsertCommand<RelationForSynchronization, ConnectionType> operation;
            // Both branches bind the same sixteen fields; only the factory differs.
            if (!withCustomFields)
            {
                // update_rule and delete_rule are copied from the item unchanged, as is the
                // description.
                operation = CreateBulkInsertOperation<RelationForSynchronization>("tmp_import_relations")
                    .AddField("database_id", typeof(int), x => x.DatabaseId)
                    .AddField("name", typeof(string), x => x.Name)
                    .AddField("pk_table_database_name", typeof(string), x => x.PkTableDatabaseName)
                    .AddField("fk_table_database_name", typeof(string), x => x.FkTableDatabaseName)
                    .AddField("pk_table_schema", typeof(string), x => x.PkTableSchema)
                    .AddField("fk_table_schema", typeof(string), x => x.FkTableSchema)
                    .AddField("pk_table_name", typeof(string), x => x.PkTableName)
                    .AddField("fk_table_name", typeof(string), x => x.FkTableName)
                    .AddField("pk_type", typeof(string), x => x.PKCardinalityType)
                    .AddField("fk_type", typeof(string), x => x.FKCardinalityType)
                    .AddField("is_pk_from_current_database", typeof(bool), x => x.IsPkFromCurrentDatabase)
                    .AddField("is_fk_from_current_database", typeof(bool), x => x.IsFkFromCurrentDatabase)
                    .AddField("description", typeof(string), x => x.Description)
                    .AddField("update_rule", typeof(string), x => x.UpdateRule)
                    .AddField("delete_rule", typeof(string), x => x.DeleteRule)
                    .AddField("update_id", typeof(int), x => x.UpdateId);
            }
            else
            {

                // Custom-field branch, identical in fields to the plain one.
                operation = CreateBulkInsertWithCFOperation<RelationForSynchronization>("tmp_import_relations")
                    .AddField("database_id", typeof(int), x => x.DatabaseId)
                    .AddField("name", typeof(string), x => x.Name)
                    .AddField("pk_table_database_name", typeof(string), x => x.PkTableDatabaseName)
                    .AddField("fk_table_database_name", typeof(string), x => x.FkTableDatabaseName)
                    .AddField("pk_table_schema", typeof(string), x => x.PkTableSchema)
                    .AddField("fk_table_schema", typeof(string), x => x.FkTableSchema)
                    .AddField("pk_table_name", typeof(string), x => x.PkTableName)
                    .AddField("fk_table_name", typeof(string), x => x.FkTableName)
                    .AddField("pk_type", typeof(string), x => x.PKCardinalityType)
                    .AddField("fk_type", typeof(string), x => x.FKCardinalityType)
                    .AddField("is_pk_from_current_database", typeof(bool), x => x.IsPkFromCurrentDatabase)
                    .AddField("is_fk_from_current_database", typeof(bool), x => x.IsFkFromCurrentDatabase)
                    .AddField("description", typeof(string), x => x.Description)
                    .AddField("update_rule", typeof(string), x => x.UpdateRule)
                    .AddField("delete_rule", typeof(string), x => x.DeleteRule)
                    .AddField("update_id", typeof(int), x => x.UpdateId);
            }

            // Runs the bulk insert for every relation under the shared transaction.
            operation.BulkInsertObjects(items, transaction);
        }

        /// <summary>
        /// Maps pairs of related columns onto tmp_import_relations_columns, always through the
        /// plain bulk insert. A row links to its relation by relation_name and by the same pk/fk
        /// database, schema and table names that tmp_import_relations rows carry. It pairs
        /// pk_column_name with fk_column_name and sends the column paths alongside. A null
        /// OrdinalPosition becomes DBNull.Value.
        /// </summary>
        private void InsertRelationshipsColumnsForSynchronization(RelationColumnForSynchronization[] items, DbTransaction transaction = null)
        {
            // The operation is built and executed in one chain, since there is no variant to
            // choose.
            CreateBulkInsertOperation<RelationColumnForSynchronization>("tmp_import_relations_columns")
                .AddField("database_id", typeof(int), x => x.DatabaseId)
                .AddField("relation_name", typeof(string), x => x.RelationName)
                .AddField("pk_table_database_name", typeof(string), x => x.PkTableDatabaseName)
                .AddField("fk_table_database_name", typeof(string), x => x.FkTableDatabaseName)
                .AddField("pk_table_schema", typeof(string), x => x.PkTableSchema)
                .AddField("fk_table_schema", typeof(string), x => x.FkTableSchema)
                .AddField("pk_table_name", typeof(string), x => x.PkTableName)
                .AddField("fk_table_name", typeof(string), x => x.FkTableName)
                .AddField("pk_column_name", typeof(string), x => x.PkColumnName)
                .AddField("fk_column_name", typeof(string), x => x.FkColumnName)
                .AddField("pk_column_path", typeof(string), x => x.PkColumnPath)
                .AddField("fk_column_path", typeof(string), x => x.FkColumnPath)
                .AddField("is_pk_from_current_database", typeof(string), x => x.IsPkFromCurrentDatabase)
                .AddField("is_fk_from_current_database", typeof(string), x => x.IsFkFromCurrentDatabase)
                .AddField("ordinal_position", typeof(int), x => x.OrdinalPosition != null ? x.OrdinalPosition : DBNull.Value)
                .AddField("update_id", typeof(int), x => x.UpdateId)
                .BulkInsertObjects(items, transaction);
        }

        /// <summary>
        /// Maps reports onto tmp_import_reports. Alongside the same identity, description and date
        /// fields that tables carry, reports have folder_external_id, url and embed_url. ExternalId
        /// and FolderExternalId are rewritten from blank to null, and the two dbms dates turn null
        /// into DBNull.Value.
        /// </summary>
        private void InsertReportsForSynchronization(ReportForSynchronization[] items, bool withCustomFields, DbTransaction transaction = null)
        {
            BulkInsertCommand<ReportForSynchronization, ConnectionType> operation;
            // The flag picks the factory; the twenty-three fields are the same in both branches.
            if (!withCustomFields)
            {
                // url and embed_url pass through without the blank-to-null rewrite that
                // external_id and folder_external_id receive.
                operation = CreateBulkInsertOperation<ReportForSynchronization>("tmp_import_reports")
                .AddField("name", typeof(string), x => x.Name)
                .AddField("schema", typeof(string), x => x.Schema)
                .AddField("database_id", typeof(int), x => x.DatabaseId)
                .AddField("description", typeof(string), x => x.Description)
                .AddField("description_plain", typeof(string), x => x.DescriptionPlain)
                .AddField("description_source", typeof(string), x => x.DescriptionSource)
                .AddField("definition", typeof(string), x => x.Definition)
                .AddField("language", typeof(string), x => x.Language)
                .AddField("object_type", typeof(string), x => x.ObjectType)
                .AddField("subtype", typeof(string), x => x.Subtype)
                .AddField("dbms_creation_date", Type.GetType("System.DateTime"), x => x.DbmsCreationDate == null ? DBNull.Value : x.DbmsCreationDate)
                .AddField("dbms_last_modification_date", Type.GetType("System.DateTime"), x => x.DbmsModificationDate == null ? DBNull.Value : x.DbmsModificationDate)
                .AddField("status", typeof(string), x => x.Status)
                .AddField("title", typeof(string), x => x.Title)
                .AddField("external_id", typeof(string), x => !String.IsNullOrWhiteSpace(x.ExternalId) ? x.ExternalId : null)
                .AddField("folder_external_id", typeof(string), x => !String.IsNullOrWhiteSpace(x.FolderExternalId) ? x.FolderExternalId : null)
                .AddField("url", typeof(string), x => x.Url)
                .AddField("embed_url", typeof(string), x => x.EmbedUrl)
                .AddField("update_id", typeof(int), x => x.UpdateId)
                .AddField("parent_object_external_id", typeof(string), x => x.ParentObjectExternalId)
                .AddField("parent_object_schema", typeof(string), x => x.ParentObjectSchema)
                .AddField("parent_object_name", typeof(string), x => x.ParentObjectName)
                .AddField("parent_object_type", typeof(string), x => x.ParentObjectType);
            }
            else
            {
                // Custom-field branch. Keep it matched field for field with the plain branch.
                operation = CreateBulkInsertWithCFOperation<ReportForSynchronization>("tmp_import_reports")
                .AddField("name", typeof(string), x => x.Name)
                .AddField("schema", typeof(string), x => x.Schema)
                .AddField("database_id", typeof(int), x => x.DatabaseId)
                .AddField("description", typeof(string), x => x.Description)
                .AddField("description_plain", typeof(string), x => x.DescriptionPlain)
                .AddField("description_source", typeof(string), x => x.DescriptionSource)
                .AddField("definition", typeof(string), x => x.Definition)
                .AddField("language", typeof(string), x => x.Language)
                .AddField("object_type", typeof(string), x => x.ObjectType)
                .AddField("subtype", typeof(string), x => x.Subtype)
                .AddField("dbms_creation_date", Type.GetType("System.DateTime"), x => x.DbmsCreationDate == null ? DBNull.Value : x.DbmsCreationDate)
                .AddField("dbms_last_modification_date", Type.GetType("System.DateTime"), x => x.DbmsModificationDate == null ? DBNull.Value : x.DbmsModificationDate)
                .AddField("status", typeof(string), x => x.Status)
                .AddField("title", typeof(string), x => x.Title)
                .AddField("external_id", typeof(string), x => !String.IsNullOrWhiteSpace(x.ExternalId) ? x.ExternalId : null)
                .AddField("folder_external_id", typeof(string), x => !String.IsNullOrWhiteSpace(x.FolderExternalId) ? x.FolderExternalId : null)
                .AddField("url", typeof(string), x => x.Url)
                .AddField("embed_url", typeof(string), x => x.EmbedUrl)
                .AddField("update_id", typeof(int), x => x.UpdateId)
                .AddField("parent_object_external_id", typeof(string), x => x.ParentObjectExternalId)
                .AddField("parent_object_schema", typeof(string), x => x.ParentObjectSchema)
                .AddField("parent_object_name", typeof(string), x => x.ParentObjectName)
                .AddField("parent_object_type", typeof(string), x => x.ParentObjectType);
            }
            // One bulk insert writes all report rows under the transaction supplied by
            // InsertReportsMetadataForSynchronization.
            operation.BulkInsertObjects(items, transaction);
        }

        /// <summary>
        /// Maps tables onto tmp_import_tables. Column, trigger and unique-constraint rows written
        /// later in the same call name these tables as their owners. external_id, url and embed_url
        /// are rewritten from blank to null, while LinkedSourceId and the dbms dates turn null into
        /// DBNull.Value.
        /// </summary>
        private void InsertTablesForSynchronization(TableForSynchronization[] items, bool withCustomFields, DbTransaction transaction = null)
        {
            BulkInsertCommand<TableForSynchronization, ConnectionType> operation;
            // As elsewhere, only the starting factory depends on the flag; the twenty-seven fields
            // are shared.
            if (!withCustomFields)
            {
                // location and the parent_object_* fields are sent unchanged. A url of "  " is
                // sent as null, while a non-blank url is sent as given.
                operation = CreateBulkInsertOperation<TableForSynchronization>("tmp_import_tables")
                .AddField("name", typeof(string), x => x.Name)
                .AddField("schema", typeof(string), x => x.Schema)
                .AddField("database_id", typeof(int), x => x.DatabaseId)
                .AddField("linked_source_id", typeof(int), x => (x.LinkedSourceId == null ? DBNull.Value : x.LinkedSourceId))
                .AddField("description", typeof(string), x => x.Description)
                .AddField("description_plain", typeof(string), x => x.DescriptionPlain)
                .AddField("description_source", typeof(string), x => x.DescriptionSource)
                .AddField("definition", typeof(string), x => x.Definition)
                .AddField("definition_checksum", typeof(string), x => x.DefinitionChecksum)
                .AddField("definition_parser_version", typeof(string), x => x.DefinitionParserVersion)
                .AddField("definition_parser_sql_dialect", typeof(string), x => x.DefinitionParserSqlDialect)
                .AddField("language", typeof(string), x => x.Language)
                .AddField("object_type", typeof(string), x => x.ObjectType)
                .AddField("subtype", typeof(string), x => x.Subtype)
                .AddField("dbms_creation_date", Type.GetType("System.DateTime"), x => x.DbmsCreationDate == null ? DBNull.Value : x.DbmsCreationDate)
                .AddField("dbms_last_modification_date", Type.GetType("System.DateTime"), x => x.DbmsModificationDate == null ? DBNull.Value : x.DbmsModificationDate)
                .AddField("status", typeof(string), x => x.Status)
                .AddField("title", typeof(string), x => x.Title)
                .AddField("external_id", typeof(string), x => !String.IsNullOrWhiteSpace(x.ExternalId) ? x.ExternalId : null)
                .AddField("update_id", typeof(int), x => x.UpdateId)
                .AddField("location", typeof(string), x => x.Location)
                .AddField("parent_object_type", typeof(string), x => x.ParentObjectType)
                .AddField("parent_object_name", typeof(string), x => x.ParentObjectName)
                .AddField("parent_object_schema", typeof(string), x => x.ParentObjectSchema)
                .AddField("parent_object_external_id", typeof(string), x => x.ParentObjectExternalId)
                .AddField("url", typeof(string), x => !String.IsNullOrWhiteSpace(x.Url) ? x.Url : null)
                .AddField("embed_url", typeof(string), x => !String.IsNullOrWhiteSpace(x.EmbedUrl) ? x.EmbedUrl : null);
            }
            else
            {
                // Custom-field branch with the same twenty-seven fields and conversions.
                operation = CreateBulkInsertWithCFOperation<TableForSynchronization>("tmp_import_tables")
                .AddField("name", typeof(string), x => x.Name)
                .AddField("schema", typeof(string), x => x.Schema)
                .AddField("database_id", typeof(int), x => x.DatabaseId)
                .AddField("linked_source_id", typeof(int), x => (x.LinkedSourceId == null ? DBNull.Value : x.LinkedSourceId))
                .AddField("description", typeof(string), x => x.Description)
                .AddField("description_plain", typeof(string), x => x.DescriptionPlain)
                .AddField("description_source", typeof(string), x => x.DescriptionSource)
                .AddField("definition", typeof(string), x => x.Definition)
                .AddField("definition_checksum", typeof(string), x => x.DefinitionChecksum)
                .AddField("definition_parser_version", typeof(string), x => x.DefinitionParserVersion)
                .AddField("definition_parser_sql_dialect", typeof(string), x => x.DefinitionParserSqlDialect)
                .AddField("language", typeof(string), x => x.Language)
                .AddField("object_type", typeof(string), x => x.ObjectType)
                .AddField("subtype", typeof(string), x => x.Subtype)
                .AddField("dbms_creation_date", Type.GetType("System.DateTime"), x => x.DbmsCreationDate == null ? DBNull.Value : x.DbmsCreationDate)
                .AddField("dbms_last_modification_date", Type.GetType("System.DateTime"), x => x.DbmsModificationDate == null ? DBNull.Value : x.DbmsModificationDate)
                .AddField("status", typeof(string), x => x.Status)
                .AddField("title", typeof(string), x => x.Title)
                .AddField("external_id", typeof(string), x => !String.IsNullOrWhiteSpace(x.ExternalId) ? x.ExternalId : null)
                .AddField("update_id", typeof(int), x => x.UpdateId)
                .AddField("location", typeof(string), x => x.Location)
                .AddField("parent_object_type", typeof(string), x => x.ParentObjectType)
                .AddField("parent_object_name", typeof(string), x => x.ParentObjectName)
                .AddField("parent_object_schema", typeof(string), x => x.ParentObjectSchema)
                .AddField("parent_object_external_id", typeof(string), x => x.ParentObjectExternalId)
                .AddField("url", typeof(string), x => !String.IsNullOrWhiteSpace(x.Url) ? x.Url : null)
                .AddField("embed_url", typeof(string), x => !String.IsNullOrWhiteSpace(x.EmbedUrl) ? x.EmbedUrl : null);
            }
            // Writes all table rows before InsertTablesMetadataForSynchronization moves on to
            // their columns.
            operation.BulkInsertObjects(items, transaction);
        }

        /// <summary>
        /// Maps triggers onto tmp_import_triggers, naming the owner by base name, schema, object
        /// type and BaseId. Timing (before, after, instead_of) and events (on_insert, on_update,
        /// on_delete) are separate booleans, so a trigger firing after insert and update sends
        /// after, on_insert and on_update as true. No external id is sent for the trigger or its
        /// owner.
        /// </summary>
        private void InsertTriggersForSynchronization(TriggerForSynchronization[] items, bool withCustomFields, DbTransaction transaction = null)
        {
            BulkInsertCommand<TriggerForSynchronization, ConnectionType> operation;
            // The flag only switches the factory; both branches bind the same sixteen fields.
            if (!withCustomFields)
            {
                // disabled, definition and subtype are copied from the item without conversion.
                operation = CreateBulkInsertOperation<TriggerForSynchronization>("tmp_import_triggers")
                    .AddField("object_name", typeof(string), x => x.BaseName)
                    .AddField("object_schema", typeof(string), x => x.BaseSchema)
                    .AddField("object_type", typeof(string), x => x.BaseObjectType)
                    .AddField("database_id", typeof(int), x => x.BaseId)
                    .AddField("update_id", typeof(int), x => x.UpdateId)
                    .AddField("name", typeof(string), x => x.Name)
                    .AddField("description", typeof(string), x => x.Description)
                    .AddField("before", typeof(bool), x => x.Before)
                    .AddField("after", typeof(bool), x => x.After)
                    .AddField("instead_of", typeof(bool), x => x.InsteadOf)
                    .AddField("on_insert", typeof(bool), x => x.OnInsert)
                    .AddField("on_update", typeof(bool), x => x.OnUpdate)
                    .AddField("on_delete", typeof(bool), x => x.OnDelete)
                    .AddField("disabled", typeof(bool), x => x.Disabled)
                    .AddField("definition", typeof(string), x => x.Definition)
                    .AddField("subtype", typeof(string), x => x.Subtype);
            }
            else
            {
                // Custom-field branch, identical in fields to the plain branch.
                operation = CreateBulkInsertWithCFOperation<TriggerForSynchronization>("tmp_import_triggers")
                    .AddField("object_name", typeof(string), x => x.BaseName)
                    .AddField("object_schema", typeof(string), x => x.BaseSchema)
                    .AddField("object_type", typeof(string), x => x.BaseObjectType)
                    .AddField("database_id", typeof(int), x => x.BaseId)
                    .AddField("update_id", typeof(int), x => x.UpdateId)
                    .AddField("name", typeof(string), x => x.Name)
                    .AddField("description", typeof(string), x => x.Description)
                    .AddField("before", typeof(bool), x => x.Before)
                    .AddField("after", typeof(bool), x => x.After)
                    .AddField("instead_of", typeof(bool), x => x.InsteadOf)
                    .AddField("on_insert", typeof(bool), x => x.OnInsert)
                    .AddField("on_update", typeof(bool), x => x.OnUpdate)
                    .AddField("on_delete", typeof(bool), x => x.OnDelete)
                    .AddField("disabled", typeof(bool), x => x.Disabled)
                    .AddField("definition", typeof(string), x => x.Definition)
                    .AddField("subtype", typeof(string), x => x.Subtype);
            }

            // Executes the trigger insert under the shared transaction, before any unique
            // constraints are written.
            operation.BulkInsertObjects(items, transaction);
        }

        /// <summary>
        /// Maps unique constraints onto tmp_import_unique_constraints. primary_key takes
        /// IsPrimaryKey, so primary keys share this staging table with other unique constraints.
        /// The owner is named by BaseName, BaseSchema, BaseObjectType and BaseId.
        /// </summary>
        private void InsertUniqueConstraintsForSynchronization(UniqueConstraintForSynchronization[] items, bool withCustomFields, DbTransaction transaction = null)
        {
            BulkInsertCommand<UniqueConstraintForSynchronization, ConnectionType> operation;
            // Same rule as the other helpers: the nine fields are shared, and only the factory
            // changes.
            if (!withCustomFields)
            {
                operation = CreateBulkInsertOperation<UniqueConstraintForSynchronization>("tmp_import_unique_constraints")
                    .AddField("object_name", typeof(string), x => x.BaseName)
                    .AddField("object_schema", typeof(string), x => x.BaseSchema)
                    .AddField("object_type", typeof(string), x => x.BaseObjectType)
                    .AddField("database_id", typeof(int), x => x.BaseId)
                    .AddField("update_id", typeof(int), x => x.UpdateId)
                    .AddField("name", typeof(string), x => x.Name)
                    .AddField("primary_key", typeof(bool), x => x.IsPrimaryKey)
                    .AddField("disabled", typeof(bool), x => x.IsDisabled)
                    .AddField("description", typeof(string), x => x.Description);
            }
            else
            {
                // Custom-field branch with the same nine fields.
                operation = CreateBulkInsertWithCFOperation<UniqueConstraintForSynchronization>("tmp_import_unique_constraints")
                    .AddField("object_name", typeof(string), x => x.BaseName)
                    .AddField("object_schema", typeof(string), x => x.BaseSchema)
                    .AddField("object_type", typeof(string), x => x.BaseObjectType)
                    .AddField("database_id", typeof(int), x => x.BaseId)
                    .AddField("update_id", typeof(int), x => x.UpdateId)
                    .AddField("name", typeof(string), x => x.Name)
                    .AddField("primary_key", typeof(bool), x => x.IsPrimaryKey)
                    .AddField("disabled", typeof(bool), x => x.IsDisabled)
                    .AddField("description", typeof(string), x => x.Description);
            }

            // Constraint rows are written here, before
            // InsertUniqueConstraintsColumnsForSynchronization adds their member columns.
            operation.BulkInsertObjects(items, transaction);
        }

        /// <summary>
        /// Maps the member columns of constraints onto tmp_import_unique_constraints_columns,
        /// always with the plain bulk insert. A row names its constraint by constraint_name plus
        /// the owning object's name, schema, type and database id, and names its column by
        /// column_name and column_path. A null OrdinalPosition becomes DBNull.Value, so a
        /// two-column key sends 1 and 2, and a missing position sends a database null.
        /// </summary>
        private void InsertUniqueConstraintsColumnsForSynchronization(UniqueConstraintColumnForSynchronization[] items, DbTransaction transaction = null)
        {
            // Built and executed in one chain, like the relation-column helper, since there is no
            // custom-field variant.
            CreateBulkInsertOperation<UniqueConstraintColumnForSynchronization>("tmp_import_unique_constraints_columns")
                .AddField("object_name", typeof(string), x => x.BaseName)
                .AddField("object_schema", typeof(string), x => x.BaseSchema)
                .AddField("object_type", typeof(string), x => x.BaseObjectType)
                .AddField("database_id", typeof(int), x => x.BaseId)
                .AddField("constraint_name", typeof(string), x => x.ConstraintName)
                .AddField("column_name", typeof(string), x => x.ColumnName)
                .AddField("ordinal_position", typeof(int), x => x.OrdinalPosition != null ? x.OrdinalPosition : DBNull.Value)
                .AddField("column_path", typeof(string), x => x.ColumnPath)
                .AddField("update_id", typeof(int), x => x.UpdateId)
                .BulkInsertObjects(items, transaction);
        }
    }
}
