/*
 * Writes changes to table records through commands built by CommandsBase. Each method passes its
 * own MethodBase to GetCommand and adds named parameters plus custom text parameters, such as
 * comma-joined ID lists. Most methods run inside RunTransactionally with the caller's optional
 * transaction, while a few execute directly on whatever transaction they are given. Composite
 * updates hand ActionData items to RunTransactionally, so steps such as saving area and domain
 * links and then the table details run in the listed order. Definition parser details are staged
 * in a session temp table, filled by SQL Server bulk copy, before the main command runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Data;
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Tables;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Select.Tables;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Repository.Definitions;
using Brivitro.Shared.Enums;
using Brivitro.Data.Base.Tools;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Tables;

/// <summary>
/// Generic over the connection type so the same commands serve any DbConnection with a
/// parameterless constructor; the base constructor receives the configuration together with the key
/// "Manipulation.Tables.Tables".
/// </summary>
public class TablesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ITablesCommands where ConnectionType : DbConnection, new()
{
    /// <summary>
    /// Removes the tables whose IDs are given, for one object type, within its own transaction or
    /// the caller's.
    /// </summary>
    public void DeleteTables(List<int> ids, string objectType,
        DbTransaction transaction = null)
    {
        // A null or empty list returns before any transaction or command is created.
        if (ids is null || ids.Count == 0)
            return;

        MethodBase method = MethodBase.GetCurrentMethod();
        Brivitro.Data.Sql.Base.Commands.Select.Tables.TablesCommandsBase<ConnectionType> tablesCommandsBase = new(ConfigurationData);
        tablesCommandsBase.SetConnection(Connection);
        RunTransactionally((internalTransaction) =>
        {
            // The IDs go in as one comma-joined custom parameter, so [3, 7, 12] becomes "3,7,12".
            // TABLES_OBJECT_TYPES carries the result of GetListOfTypesStoredInTablesTable
            // alongside the single object_type parameter.
            GetCommand(method, internalTransaction)
                .AddCustomParameter("IDS", string.Join(",", ids))
                .AddParameter("object_type", objectType)
                .AddCustomParameter(
                    "TABLES_OBJECT_TYPES",
                    GetListOfTypesStoredInTablesTable())
                .ExecuteNonQueryManaged();
        }, transaction);
    }

    public TablesCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Manipulation.Tables.Tables")
    {
    }

    public void UpdateTableServer(int tableId, string objectType, string title, string location, string description, string descriptionSearch, Dictionary<string, CustomFieldWithValue> customFields, DbTransaction transaction = null)
    {
        // Packs the arguments into one ObjectIdTitleDescriptionCustomFields, mapping tableId to
        // BaseId and descriptionSearch to DescriptionPlain. It then runs UpdateTableInformation as
        // the only action, which receives the transaction that RunTransactionally supplies.
        RunTransactionally(transaction, new IActionable[] { new ActionData<ObjectIdTitleDescriptionCustomFields>(UpdateTableInformation, new ObjectIdTitleDescriptionCustomFields()
        {
            BaseId = tableId,
            ObjectType = objectType,
            Title = title,
            Description = description,
            DescriptionPlain = descriptionSearch,
            CustomFields = customFields,
            Location = location
        }) });
    }

    /// <summary>
    /// Writes the same value into the column named by fieldName for every listed table and stamps
    /// modified_by with the current user; a null or empty ID list does nothing.
    /// </summary>
    public void BulkCopyTableUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null)
    {
        if (ids is null || ids.Count == 0)
            return;

        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally((internalTransaction) =>
        {
            GetCommand(method, internalTransaction)
            .AddParameter("value", value)
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .AddCustomParameter("FIELD_NAME", fieldName)
            .AddCustomParameter("IDS", string.Join(",", ids))
            .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// Updates several columns of one table at once, using each dictionary key both as a column
    /// name and as a parameter name; a null or empty dictionary returns without touching the
    /// database.
    /// </summary>
    public void BulkCopyTableUpdateSingleTableUpdate(int id, Dictionary<string, object> keyValuePairs, DbTransaction transaction = null)
    {
        if (keyValuePairs is null || keyValuePairs.Count == 0)
            return;

        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally((internalTransaction) =>
        {
            DbCommand dbCommand = GetCommand(method, internalTransaction)
                .AddParameter("table_id", id)
                .AddParameter("modified_by", LoginStrategy.GetUserName());

            // SetFields must run before execution because it adds both the value parameters and
            // the UPDATE_FIELDS text that the command needs.
            SetFields(dbCommand, keyValuePairs);

            dbCommand.ExecuteNonQueryManaged();
        }, transaction);
    }
    protected void SetFields(DbCommand command, Dictionary<string, object> keyValuePairs)
    {
        StringBuilder sb = new();
        foreach (var keyValuePair in keyValuePairs)
        {
            sb.Append(keyValuePair.Key);
            sb.Append("=");
            sb.Append($"@{keyValuePair.Key}");
            // Dictionary keys are unique, so only the final pair equals LastOrDefault() and is
            // written without a trailing comma. An empty dictionary leaves UPDATE_FIELDS as an
            // empty string.
            if (!keyValuePairs.LastOrDefault().Equals(keyValuePair))
            {
                sb.Append(", ");
            }
            command.AddParameter(keyValuePair.Key, keyValuePair.Value);
        }

        command.AddCustomParameter("UPDATE_FIELDS", sb.ToString());
    }

    public void UpdateTableWithCustomFieldsServer(Table table, DbTransaction transaction = null)
    {
        // Runs two actions in order. The first saves area and domain links for the table's ID and
        // object type; the second updates the title, location, descriptions, linked source and
        // custom fields.
        RunTransactionally(transaction, new IActionable[]
        {
            new ActionData<ObjectWithLinkedDomainsAreas>
                  ((x, y) => SaveAreasAndDomainsLinks(
                      new Model.Data.Common.Objects.ObjectWithIdAndType(table.Id, table.ObjectType),
                      x, y), table),
            new ActionData<Table>(UpdateTableInformationWithCustomFields, table)
        });
    }

    #region Manual tables

    /// <summary>
    /// Based on the provided arguments inserts <c>TABLES</c> table row and returns the ID of the inserted row
    /// </summary>
    public int? InsertManualTable(ManualTable item, DbTransaction transaction = null)
    {
        // created_by and modified_by both take the current user name, and Source is turned into
        // text with UserTypeEnum.TypeToString before it is sent.
        MethodBase method = MethodBase.GetCurrentMethod();
        return
        RunTransactionally((internalTransaction) =>
        {
            GetCommand(method, internalTransaction)
        .AddParameter("name", item.Name)
        .AddParameter("schema", item.Schema)
        .AddParameter("external_id", item.ExternalId)
        .AddParameter("database_id", item.DatabaseId)
        .AddParameter("object_type", item.ObjectType)
        .AddParameter("title", item.Title)
        .AddParameter("location", item.Location)
        .AddParameter("url", item.Url)
        .AddParameter("embed_url", item.EmbedUrl)
        .AddParameter("type", item.Subtype)
        .AddParameter("definition", item.Definition)
        .AddParameter("source", UserTypeEnum.TypeToString(item.Source))
        .AddParameter("created_by", LoginStrategy.GetUserName())
        .AddParameter("modified_by", LoginStrategy.GetUserName())
        .ExecuteNonQueryManaged();
            // The new ID is read inside the same transaction right after the insert.
            return GetIdentity(internalTransaction, TablesDefinitions.Tables.TableName);
        }, transaction, rerunOnDeadlock: false, rerunTries: -1);
    }

    /// <summary>
    /// Unlike most methods here, this one does not go through RunTransactionally, so the command
    /// runs on the given transaction, which may be null. updateDefinition and updateLocation are
    /// sent as flags beside the definition and location values.
    /// </summary>
    public void UpdateManualTable(
        int tableId,
        string schema,
        string name,
        string externalId,
        string title,
        string location,
        string url,
        string embedUrl,
        string type,
        string definition,
        bool updateDefinition,
        bool updateLocation,
        string source,

        DbTransaction transaction = null)
    {
        GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("schema", schema)
                .AddParameter("name", name)
                .AddParameter("external_id", externalId)
                .AddParameter("table_id", tableId)
                .AddParameter("title", title)
                .AddParameter("location", location)
                .AddParameter("url", url)
                .AddParameter("embed_url", embedUrl)
                .AddParameter("type", type)
                .AddParameter("definition", definition)
                .AddParameter("update_definition", updateDefinition)
                .AddParameter("update_location", updateLocation)
                .AddParameter("source", source)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();

    }

    /// <summary>
    /// Takes no table ID; the row is addressed through the database_id, schema and name parameters,
    /// and the new external ID, object type and subtype are sent with the current user as modifier.
    /// </summary>
    public void UpdateTableExternalIdAndType(
        int databaseId,
        string schema,
        string name,
        string externalId,
        string objectType,
        string subtype,
        DbTransaction transaction = null)
    {
        GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("schema", schema)
                .AddParameter("name", name)
                .AddParameter("external_id", externalId)
                .AddParameter("object_type", objectType)
                .AddParameter("subtype", subtype)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();

    }

    #endregion Manual tables

    #region Data Dictionary import/export with source control

    /// <summary>
    /// Per-item step of the import: writes the title and both descriptions, and calls
    /// SetCustomFieldsForUpdate with true to add the item's custom fields before executing.
    /// </summary>
    private void UpdateTableFromImportDescriptions(Table item, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally((internalTransaction) =>
        {
            DbCommand dbCommand = GetCommand(method, internalTransaction)
                .AddParameter("table_id", item.Id)
                .AddParameter("title", item.Title)
                .AddParameter("description", item.Description)
                .AddParameter("description_plain", item.DescriptionPlain)
                .AddParameter("modified_by", LoginStrategy.GetUserName());

            SetCustomFieldsForUpdate(dbCommand, item, true);

            dbCommand.ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// Updates data dictionary with Title, Description, DescriptionPlain and CustomField values.
    /// </summary>
    /// <param name="items"><see cref="Table"/> items to be updated</param>
    /// <param name="transaction"><see cref="DbTransaction"/> transaction to be executed in</param>
    public void UpdateTablesFromImportDescriptions(Table[] items, DbTransaction transaction = null)
    {
        // Hands every item to UpdateTableFromImportDescriptions through the RunTransactionally
        // overload for arrays, passing the caller's transaction along.
        this.RunTransactionally<Table>(
            (x, y) => UpdateTableFromImportDescriptions(x, y), items, transaction);
    }

    #endregion Data Dictionary import/export with source control

    /// <summary>
    /// Generic method for updating information about table level.
    /// Title, Description and Custom Fields.
    /// </summary>
    /// <param name="item">Item for updating. Mandatory BaseId, CustomFields maybe null.</param>
    /// <param name="transaction">Transaction that will be using.</param>
    protected virtual void UpdateTableInformation(ObjectIdTitleDescriptionCustomFields item, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally((internalTransaction) =>
        {
            DbCommand dbCommand = GetCommand(method, internalTransaction)
                .AddParameter("table_id", item.BaseId)
                .AddParameter("title", item.Title)
                .AddParameter("location", item.Location)
                .AddParameter("description", item.Description)
                .AddParameter("description_plain", item.DescriptionPlain)
                .AddParameter("modified_by", LoginStrategy.GetUserName());

            SetCustomFieldsForUpdate(dbCommand, item, true);

            dbCommand.ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// Performs the same update as UpdateTableInformation, but driven by a Table: it addresses the
    /// row by Id and also sends LinkedSourceId. It is virtual and runs as the second action of
    /// UpdateTableWithCustomFieldsServer.
    /// </summary>
    protected virtual void UpdateTableInformationWithCustomFields(Table item, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally((internalTransaction) =>
        {
            DbCommand dbCommand = GetCommand(method, internalTransaction)
                .AddParameter("table_id", item.Id)
                .AddParameter("title", item.Title)
                .AddParameter("location", item.Location)
                .AddParameter("description", item.Description)
                .AddParameter("description_plain", item.DescriptionPlain)
                .AddParameter("linked_source_id", item.LinkedSourceId)
                .AddParameter("modified_by", LoginStrategy.GetUserName());

            SetCustomFieldsForUpdate(dbCommand, item, true);

            dbCommand.ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// Moves the listed tables to targetDatabaseId in one command, with the IDs comma-joined into
    /// tables_IDs. There is no early return here: an empty list yields an empty string, and a null
    /// list makes string.Join throw ArgumentNullException.
    /// </summary>
    public void UpdateTablesDatabase(List<int> tablesIds, int targetDatabaseId, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally((internalTransaction) =>
        {
            GetCommand(method, internalTransaction)
            .AddCustomParameter("tables_IDs", string.Join(",", tablesIds))
            .AddParameter("target_database_id", targetDatabaseId)
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// Sets external_id for the table addressed by the name, schema, database_id and object_type
    /// parameters, recording the current user as modifier.
    /// </summary>
    public void UpdateTableEmptyExternalId(string name, string schema, string externalId, int databaseId,
        string objectType, DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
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
    /// Addresses the table by name, schema, database and object type and records the current user
    /// as modifier.
    /// </summary>
    public void SetTableExistOnNameAndSchema(string name, string schema, int databaseId, string objectType,
                DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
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

    /// <summary>
    /// Same as the name-and-schema variant, but the table is addressed by external ID within the
    /// database and object type.
    /// </summary>
    public void SetTableExistOnExternalId(string externalId, int databaseId, string objectType,
                DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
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
    /// Runs directly on the given transaction and, unlike the other updates here, sends no
    /// modified_by.
    /// </summary>
    public void UpdateTableExternalId(int tableId, string externalId, DbTransaction transaction = null)
    {
        GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("table_id", tableId)
            .AddParameter("external_id", externalId)
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Stamps one parser version and one SQL dialect on many tables by staging the table IDs in a
    /// temp table rather than passing an ID list.
    /// </summary>
    public void UpdateDefinitionParserDetails(string definitionParserVersion,
        string definitionParserSqlDialect,
        int[] tableIds,
        DbTransaction transaction = null)
    {
        MethodBase method = MethodBase.GetCurrentMethod();
        RunTransactionally((internalTransaction) =>
        {
            // Adds one row per table ID, all with the same version and dialect. The column order
            // matches the temp table because the bulk copy has no column mappings and maps by
            // position. A null tableIds throws in the loop, and an empty one stages no rows.
            var data = new DataTable();
            data.Columns.Add("table_id", typeof(int));
            data.Columns.Add("definition_parser_version", typeof(string));
            data.Columns.Add("definition_parser_sql_dialect", typeof(string));
            foreach (int id in tableIds)
            {
                var row = data.NewRow();
                row["table_id"] = id;
                row["definition_parser_version"] = definitionParserVersion;
                row["definition_parser_sql_dialect"] = definitionParserSqlDialect;
                data.Rows.Add(row);
            }

            string tableName = "#tmp_tables";
            // The # prefix makes a session-local temp table. Any copy left on this connection is
            // dropped first so that CREATE TABLE does not fail.
            CreateCommand($"IF OBJECT_ID('{tableName}') IS NOT NULL DROP TABLE {tableName};", internalTransaction).ExecuteNonQueryManaged();

            // The column sizes bound the inputs: a version longer than 10 characters or a dialect
            // longer than 25 is rejected by the bulk copy.
            CreateCommand($"CREATE TABLE {tableName} (table_id INT, " +
                $"definition_parser_version VARCHAR(10), " +
                $"definition_parser_sql_dialect VARCHAR(25))", internalTransaction).ExecuteNonQueryManaged();

            // Bulk copy needs the SqlClient connection and transaction, so ConnectionType must be
            // Microsoft.Data.SqlClient's SqlConnection. Enlisting the internal transaction keeps
            // the staged rows visible to the command that follows.
            var connection = internalTransaction.Connection as Microsoft.Data.SqlClient.SqlConnection;
            // Rows are sent in batches of MAX_IN_CLAUSE_MEMBERS, under the configured command
            // timeout.
            var bulkCopy = new Microsoft.Data.SqlClient.SqlBulkCopy(connection, Microsoft.Data.SqlClient.SqlBulkCopyOptions.KeepIdentity |
                    Microsoft.Data.SqlClient.SqlBulkCopyOptions.CheckConstraints |
                    Microsoft.Data.SqlClient.SqlBulkCopyOptions.FireTriggers, internalTransaction as Microsoft.Data.SqlClient.SqlTransaction)
            {
                BulkCopyTimeout = ConfigurationData.CommandsTimeout,
                BatchSize = MAX_IN_CLAUSE_MEMBERS,
                DestinationTableName = tableName,
                NotifyAfter = 15
            };

            bulkCopy.WriteToServer(data);

            // The main command is given the temp table name through the TEMP_TABLE_NAME custom
            // parameter, so the table must already exist and be filled when it runs.
            GetCommand(method, internalTransaction)
            .AddCustomParameter("TEMP_TABLE_NAME", tableName)
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();

            // The temp table is dropped inside the same transaction once the update has run.
            CreateCommand($"DROP TABLE {tableName};", internalTransaction).ExecuteNonQueryManaged();
        }, transaction);
    }

    /// <summary>
    /// Runs directly on the given transaction and passes only the database ID.
    /// </summary>
    public void PopulateViewColumnsDataTypesFromLineage(int databaseId, DbTransaction transaction = null)
    {
        GetCommand(MethodBase.GetCurrentMethod(), transaction)
        .AddParameter("database_id", databaseId)
        .ExecuteNonQueryManaged();
    }
}
