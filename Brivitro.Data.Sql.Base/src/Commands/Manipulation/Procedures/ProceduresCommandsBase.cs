/*
 * Issues write commands for procedure records through a generic DbConnection type: metadata and
 * custom-field updates, bulk column updates, deletes, manual inserts, database moves, existence
 * flags and definition-parser details. Each public method records its own MethodBase and runs
 * inside RunTransactionally with the caller's transaction, which may be null. In that call it gets
 * a command from GetCommand, binds the values and the current user from LoginStrategy, and
 * executes it. The two Server methods instead wrap work in ActionData items that call the update
 * methods below. Column names and id lists go in as custom parameters; column names are first
 * checked with IsSafeIdentifier.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Procedures;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Repository.Definitions;
using Brivitro.Shared.Enums;
using Microsoft.Data.SqlClient;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Procedures
{
    public class ProceduresCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IProceduresCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Anchored pattern: one letter or underscore, then letters, digits or underscores only;
        /// "title" and "_x1" match, "1abc", "a-b" and "a b" do not.
        /// </summary>
        private static readonly Regex SafeIdentifierRegex = new Regex("^[A-Za-z_][A-Za-z0-9_]*$");

        public ProceduresCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Manipulation.Procedures.Procedures")
        {
        }
        /// <summary>
        /// descriptionSearch is stored as DescriptionPlain, so it reaches
        /// UpdateProcedureInformation as the description_plain parameter.
        /// </summary>
        public void UpdateProcedureServer(int procedureId, string objectType, string title, string description, string descriptionSearch, Dictionary<string, CustomFieldWithValue> customFields, DbTransaction transaction = null)
        {
            RunTransactionally(transaction, new IActionable[]
            {
                new ActionData<ObjectIdTitleDescriptionCustomFields>(new Action<ObjectIdTitleDescriptionCustomFields, DbTransaction>((x, y) =>
                {
                    UpdateProcedureInformation(x, y);
                }), new ObjectIdTitleDescriptionCustomFields()
                {
                    BaseId = procedureId,
                    ObjectType = objectType,
                    Title = title,
                    Description = description,
                    DescriptionPlain = descriptionSearch,
                    CustomFields = customFields
                })
            });
        }
        /// <summary>
        /// Two actions share one RunTransactionally call and the same transaction argument: the
        /// domain and area links are saved first, then the title, description and custom fields.
        /// procedure is passed to both, once typed as ObjectWithLinkedDomainsAreas and once as
        /// Procedure.
        /// </summary>
        public void UpdateProcedureWithCustomFieldsServer(Procedure procedure, DbTransaction transaction = null)
        {
            RunTransactionally(transaction, new IActionable[]
            {
                new ActionData<ObjectWithLinkedDomainsAreas>(new Action<ObjectWithLinkedDomainsAreas, DbTransaction>((x, y) =>
                {
                    // The id and type come from the captured procedure, not from x; both refer to
                    // the same object here.
                    SaveAreasAndDomainsLinks(new ObjectWithIdAndType(procedure.Id, procedure.ObjectType), x, y);
                }), procedure),
                new ActionData<Procedure>(new Action<Procedure, DbTransaction>((x, y) =>
                {
                    UpdateProcedureInformationWithCustomFields(x, y);
                }), procedure)
            });
        }

        /// <summary>
        /// Sets one column to one value for many procedures. A null or empty id list, or a field
        /// name that fails IsSafeIdentifier, makes the method return without running anything or
        /// reporting it.
        /// </summary>
        public void BulkCopyProcedureUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null)
        {
            if (ids == null || ids.Count == 0 || !IsSafeIdentifier(fieldName))
                return;
            // Taken outside the lambda so that GetCommand receives this method rather than the
            // lambda body.
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                // fieldName and the ids are custom parameters, not bound values; ids [3, 7, 12]
                // become the text "3,7,12", while value is bound normally.
                var command = GetCommand(method, internalTransaction)
                    .AddParameter("value", value)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .AddCustomParameter("FIELD_NAME", fieldName)
                    .AddCustomParameter("IDS", string.Join(",", ids));
                command.ExecuteNonQueryManaged();
            }, transaction);
        }
        /// <summary>
        /// Updates several columns of a single procedure, one entry per column. Nothing runs if the
        /// dictionary is null or empty or if any key fails IsSafeIdentifier, so one bad key blocks
        /// the whole update.
        /// </summary>
        public void BulkCopyProcedureUpdateSingleProcedureUpdate(int id, Dictionary<string, object> keyValuePairs, DbTransaction transaction = null)
        {
            if (keyValuePairs == null || keyValuePairs.Count == 0 || !keyValuePairs.Keys.All(IsSafeIdentifier))
                return;
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                var command = GetCommand(method, internalTransaction)
                    .AddParameter("procedure_id", id)
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                SetFields(command, keyValuePairs);
                command.ExecuteNonQueryManaged();
            }, transaction);
        }
        protected void SetFields(DbCommand command, Dictionary<string, object> keyValuePairs)
        {
            var columns = new StringBuilder();
            foreach (var pair in keyValuePairs)
            {
                columns.Append(pair.Key);
                columns.Append("=");
                columns.Append($"@{pair.Key}");
                // A separator goes after every pair except the one equal to the dictionary's last
                // pair; keys are unique, so only the final pair matches and no trailing ", "
                // remains.
                if (!keyValuePairs.LastOrDefault().Equals(pair))
                {
                    columns.Append(", ");
                }
                // The parameter name is the key itself, matching the @key written into the column
                // list above.
                command.AddParameter(pair.Key, pair.Value);
            }
            command.AddCustomParameter("UPDATE_FIELDS", columns.ToString());
        }
        /// <summary>
        /// Both created_by and modified_by get the current user name. Custom fields are added to
        /// the same command by SetCustomFieldsForUpdate before the single execute.
        /// </summary>
        public virtual void UpdateProcedureInformation(ObjectIdTitleDescriptionCustomFields item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                var command = GetCommand(method, internalTransaction)
                    .AddParameter("procedure_id", item.BaseId)
                    .AddParameter("title", item.Title)
                    .AddParameter("description", item.Description)
                    .AddParameter("description_plain", item.DescriptionPlain)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                SetCustomFieldsForUpdate(command, item, true);
                command.ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Differs from UpdateProcedureInformation by also binding linked_source_id and binding
        /// only modified_by for the user, with the id taken from item.Id.
        /// </summary>
        public virtual void UpdateProcedureInformationWithCustomFields(Procedure item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                var command = GetCommand(method, internalTransaction)
                    .AddParameter("procedure_id", item.Id)
                    .AddParameter("title", item.Title)
                    .AddParameter("description", item.Description)
                    .AddParameter("description_plain", item.DescriptionPlain)
                    .AddParameter("linked_source_id", item.LinkedSourceId)
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                SetCustomFieldsForUpdate(command, item, true);
                command.ExecuteNonQueryManaged();
            }, transaction);
        }
        /// <summary>
        /// Returns with no effect for a null or empty id list; otherwise ids go in as comma-joined
        /// text with the object type bound as a parameter.
        /// </summary>
        public void DeleteProcedures(List<int> ids, string objectType, DbTransaction transaction = null)
        {
            if (ids == null || ids.Count == 0)
                return;
            var method = MethodBase.GetCurrentMethod();
            var selectCommands = new Select.Procedures.ProceduresCommandsBase<ConnectionType>(ConfigurationData);
            selectCommands.SetConnection(Connection);

            RunTransactionally((internalTransaction) =>
            {
                var command = GetCommand(method, internalTransaction)
                    .AddCustomParameter("IDS", string.Join(",", ids))
                    .AddParameter("object_type", objectType)
                    .AddCustomParameter("PROCEDURES_OBJECT_TYPES", GetListOfTypesStoredInProceduresTable());
                command.ExecuteNonQueryManaged();
            }, transaction);
        }
        /// <summary>
        /// Inserts one manually entered procedure and returns the identity read afterwards for the
        /// procedures table. The read uses the same internal transaction as the insert.
        /// </summary>
        public int? InsertManualProcedure(ManualProcedure item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            return RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("database_id", item.DatabaseId)
                    .AddParameter("schema", item.Schema)
                    .AddParameter("name", item.Name)
                    .AddParameter("title", item.Title)
                    .AddParameter("description", item.Description)
                    .AddParameter("object_type", item.ObjectType)
                    .AddParameter("definition", item.Definition)
                    .AddParameter("status", item.Status)
                    .AddParameter("function_type", item.FunctionType)
                    .AddParameter("exists_in_DBMS", item.ExistsInDBMS)
                    .AddParameter("description_search", item.DescriptionSearch)
                    .AddParameter("subtype", item.Subtype)
                    .AddParameter("language", item.Language)
                    .AddParameter("source", UserTypeEnum.TypeToString(item.Source))
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
                return GetIdentity(internalTransaction, TablesDefinitions.Procedures.TableName);
            }, transaction, false, -1);
        }

        /// <summary>
        /// language and definition are always bound; update_language and update_definition go along
        /// as separate flags so the command can tell whether to apply them.
        /// </summary>
        public void UpdateManualProcedure(int procedureId, string schema, string name, string title, string type, string language, bool updateLanguage, string definition, bool updateDefinition, string source, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("procedure_id", procedureId)
                    .AddParameter("schema", schema)
                    .AddParameter("name", name)
                    .AddParameter("title", title)
                    .AddParameter("type", type)
                    .AddParameter("language", language)
                    .AddParameter("definition", definition)
                    .AddParameter("source", source)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .AddParameter("update_language", updateLanguage)
                    .AddParameter("update_definition", updateDefinition)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// proceduresIds must not be null, because string.Join throws ArgumentNullException on it;
        /// an empty list yields an empty custom parameter.
        /// </summary>
        public void UpdateProceduresDatabase(List<int> proceduresIds, int targetDatabaseId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddCustomParameter("procedures_IDs", string.Join(",", proceduresIds))
                    .AddParameter("target_database_id", targetDatabaseId)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Matches a procedure by name, schema, database and object type and binds externalId as
        /// the value to write; modified_by records the current user.
        /// </summary>
        public void UpdateProcedureEmptyExternalId(string name, string schema, string externalId, int databaseId, string objectType, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("name", name)
                    .AddParameter("schema", schema)
                    .AddParameter("external_id", externalId)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("object_type", objectType)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Looks up procedures by name and schema within one database and object type; the
        /// external-id variant below matches on external_id instead.
        /// </summary>
        public void SetProcedureExistOnNameAndSchema(string name, string schema, int databaseId, string objectType, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("name", name)
                    .AddParameter("schema", schema)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("object_type", objectType)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
            }, transaction);
        }

        public void SetProcedureExistOnExternalId(string externalId, int databaseId, string objectType, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("external_id", externalId)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("object_type", objectType)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Stages one row per id, each with the same parser version and dialect, in a session temp
        /// table, then runs this method's command against that table. procedureIds must not be
        /// null, since the foreach would throw; an empty array still runs every step with zero
        /// staged rows.
        /// </summary>
        public void UpdateDefinitionParserDetails(string definitionParserVersion, string definitionParserSqlDialect, int[] procedureIds, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                // Column order matters: with no column mappings set, SqlBulkCopy maps by position,
                // so this order must match the CREATE TABLE below.
                DataTable table = new DataTable();
                table.Columns.Add("procedure_id", typeof(int));
                table.Columns.Add("definition_parser_version", typeof(string));
                table.Columns.Add("definition_parser_sql_dialect", typeof(string));

                foreach (int procedureId in procedureIds)
                {
                    DataRow tableRow = table.NewRow();
                    tableRow["procedure_id"] = procedureId;
                    tableRow["definition_parser_version"] = definitionParserVersion;
                    tableRow["definition_parser_sql_dialect"] = definitionParserSqlDialect;
                    table.Rows.Add(tableRow);
                }

                // The '#' prefix makes this a SQL Server local temp table, visible only to this
                // session, which is why every step uses the same internalTransaction.
                string tableName = "#tmp_procedures";

                // Drops any table of the same name left in this session, for example by an earlier
                // call that failed before its cleanup, so the CREATE below does not fail.
                CreateCommand($"IF OBJECT_ID('{tableName}') IS NOT NULL DROP TABLE {tableName};", internalTransaction)
                    .ExecuteNonQueryManaged();
                // Staged values must fit VARCHAR(10) for the version and VARCHAR(25) for the
                // dialect.
                CreateCommand($@"CREATE TABLE {tableName} (procedure_id INT, " +
                     $"definition_parser_version VARCHAR(10), " +
                     $"definition_parser_sql_dialect VARCHAR(25))", internalTransaction)
                    .ExecuteNonQueryManaged();

                // prepare SqlBulkCopy
                var bulkCopy = new SqlBulkCopy(internalTransaction.Connection as SqlConnection, SqlBulkCopyOptions.KeepIdentity | SqlBulkCopyOptions.CheckConstraints | SqlBulkCopyOptions.FireTriggers, internalTransaction as SqlTransaction);
                // Uses the same timeout as other commands and sends rows in batches of
                // MAX_IN_CLAUSE_MEMBERS.
                bulkCopy.BulkCopyTimeout = ConfigurationData.CommandsTimeout;
                bulkCopy.BatchSize = MAX_IN_CLAUSE_MEMBERS;
                bulkCopy.DestinationTableName = tableName;

                bulkCopy.NotifyAfter = 15;

                // insert to SQL
                bulkCopy.WriteToServer(table);

                // The temp table name goes in as a custom parameter, so this method's command
                // works on the staged rows.
                GetCommand(method, internalTransaction)
                    .AddCustomParameter("TEMP_TABLE_NAME", tableName)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();

                // Removes the staged rows so the session holds no temp table after a successful
                // run.
                CreateCommand($"IF OBJECT_ID('{tableName}') IS NOT NULL DROP TABLE {tableName};", internalTransaction)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// A null name returns false rather than throwing, so a null field name or key simply stops
        /// the calling method.
        /// </summary>
        private static bool IsSafeIdentifier(string name)
        {
            return name != null && SafeIdentifierRegex.IsMatch(name);
        }
    }
}
