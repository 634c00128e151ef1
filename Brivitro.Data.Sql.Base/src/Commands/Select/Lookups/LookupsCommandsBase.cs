/*
 * Reads lookups, their values and the columns linked to them, and maps the rows to model objects.
 * Most methods fetch a command by their own method name, bind values with AddParameter, splice
 * text with AddCustomParameter or SetCustomFieldsForSelect, and then run one of the Execute
 * helpers. The domain and area summary reads instead get their SQL text from
 * LookupSummaryViewCommandFactory and pass it to CreateCommand. Every method passes its optional
 * transaction through to the command it builds.
 */
using Brivitro.Data.Base.Interfaces.Select.Lookups;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Helpers.Extensions.SQL;
using Brivitro.Helpers.SQL;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Lookups;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Data.Sql.Base.Commands.Select.Lookups;
public class LookupsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ILookupsCommands where ConnectionType : DbConnection, new()
{

    /// <summary>
    /// Passes the command group name to the base class; the methods here then fetch their commands
    /// by method name.
    /// </summary>
    public LookupsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Select.Lookups")
    {

    }

    public ObjectForMenuObject GetLookupForMenu(int lookupId, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .AddParameter("lookup_id", lookupId)
                    .ExecuteForObject<ObjectForMenuObject>();
    }
    
    /// <summary>
    /// Gets list of lookups for menu from database
    /// </summary>
    /// <param name="databaseId">Database id</param>
    /// <param name="transaction">Transaction</param>
    /// <returns>List of objects</returns>
    public List<ObjectForMenuObject> GetLookupsByDatabaseForMenu(int databaseId, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForObjects<ObjectForMenuObject>();
    }

    public List<ObjectForMenuObject> GetObjectsForMenu(DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForObjects<ObjectForMenuObject>();
    }

    public async Task<List<ObjectForMenuObject>> GetObjectsForMenuAsync(DbTransaction transaction = null)
    {
        // Asks for the command by the synchronous method's name, which is the same name
        // MethodBase.GetCurrentMethod yields inside GetObjectsForMenu, so both variants run the
        // same command.
        return await GetCommand(nameof(this.GetObjectsForMenu), transaction)
                .ExecuteForObjectsAsync<ObjectForMenuObject>();
    }

    public List<LookupValueObject> GetLookupValues(int lookupId, DbTransaction transaction = null)
    {
        // Unlike GetApprovedLookupValues, this read asks the executor for ReadUncommitted
        // isolation.
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("lookup_id", lookupId)
                .SetCustomFieldsForSelect("lookups_values", "CUSTOM_FIELDS")
                .ExecuteForObjects<LookupValueObject>(IsolationLevel.ReadUncommitted);
    }

    public int GetLookupAllValuesCount(int lookupId, DbTransaction transaction = null)
    {
        // Returns the scalar from the command as an int.
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("lookup_id", lookupId)
                .ExecuteScalarManaged<int>();
    }

    public List<LookupValueObject> GetApprovedLookupValues(int lookupId, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("lookup_id", lookupId)
                .SetCustomFieldsForSelect("lookups_values", "CUSTOM_FIELDS")
                .ExecuteForObjects<LookupValueObject>();
    }

    public List<int> GetLookupsIdsByDatabase(int databaseId, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForValues<int>("lookup_id");
    }

    public LookupObject GetLookup(int lookupId, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("lookup_id", lookupId)
                .SetCustomFieldsForSelect("lookups", "CUSTOM_FIELDS")
                .ExecuteForObject<LookupObject>();
    }

    public List<LookupObjectWithoutDescription> GetLookupsByDatabaseWithoutDescription(int databaseId, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", databaseId)
            .SetCustomFieldsForSelect("lookups", "CUSTOM_FIELDS")
            .ExecuteForObjects<LookupObjectWithoutDescription>();
    }

    public List<LookupObjectWithoutDescription> GetLookupsByDomainWithoutDescription(int domainId, bool isTreeView, bool includeNestedAreas, int? documentationId = null, DbTransaction transaction = null)
    {
        // Picks one of four SQL texts. Nested vs direct follows includeNestedAreas, and the
        // documentation filter is used only when isTreeView is true and documentationId has a
        // value. For example, includeNestedAreas=true, isTreeView=false, documentationId=3 picks
        // GetDomainCommandForNested, so the id 3 is ignored.
        string join = includeNestedAreas
            ? isTreeView && documentationId.HasValue
                ? LookupSummaryViewCommandFactory.GetDomainCommandForNestedWithDocumentationFilter()
                : LookupSummaryViewCommandFactory.GetDomainCommandForNested()
            : isTreeView && documentationId.HasValue
                ? LookupSummaryViewCommandFactory.GetDomainCommandWithDocumentationFilter()
                : LookupSummaryViewCommandFactory.GetDomainCommand();
        var command = this.CreateCommand(join, transaction)
            .AddParameter("domain_id", domainId)
            .AddParameter("object_type", SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Lookup))
            .SetCustomFieldsForSelect("lookups", "CUSTOM_FIELDS");
        // The condition here must stay identical to the one that chose the SQL; otherwise
        // @documentation_id is either missing from the command or bound without being used.
        if (isTreeView && documentationId.HasValue)
            command.AddParameter("documentation_id", documentationId.Value);
        return command
            .ExecuteForObjects<LookupObjectWithoutDescription>();
    }

    public List<LookupObjectWithoutDescription> GetLookupsByAreaWithoutDescription(int areaId, bool isTreeView, bool includeNestedAreas, int? documentationId = null, DbTransaction transaction = null)
    {
        // Uses the same four-way choice as the domain variant, with the area commands in place of
        // the domain ones.
        string join = includeNestedAreas
            ? isTreeView && documentationId.HasValue
                ? LookupSummaryViewCommandFactory.GetAreaCommandForNestedWithDocumentationFilter()
                : LookupSummaryViewCommandFactory.GetAreaCommandForNested()
            : isTreeView && documentationId.HasValue
                ? LookupSummaryViewCommandFactory.GetAreaCommandWithDocumentationFilter()
                : LookupSummaryViewCommandFactory.GetAreaCommand();
        var command = this.CreateCommand(join, transaction)
            .AddParameter("area_id", areaId)
            .AddParameter("object_type", SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Lookup))
            .SetCustomFieldsForSelect("lookups", "CUSTOM_FIELDS");
        if (isTreeView && documentationId.HasValue)
            command.AddParameter("documentation_id", documentationId.Value);
        return command
            .ExecuteForObjects<LookupObjectWithoutDescription>();
    }

    public List<SuggestedDescriptionObject> GetSuggestedDescriptionByColumnName(int objectId, string fieldName, string tableName, string objectIdName, string joinTableName, string joinColumnName, DbTransaction transaction = null)
    {
        // Only obj_id is bound as an SQL parameter. The table and column names go in through
        // AddCustomParameter because SQL cannot bind identifiers as parameters.
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("obj_id", objectId)
                .AddCustomParameter("FIELD_NAME", fieldName)
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddCustomParameter("OBJECT_ID", objectIdName)
                .AddCustomParameter("JOIN_TABLE_NAME", joinTableName)
                .AddCustomParameter("JOIN_COLUMN_NAME", joinColumnName)
                .ExecuteForObjects<SuggestedDescriptionObject>();
    }

    public List<LinkedColumnObject> GetColumnsLinkedToLookup(int lookupId, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("lookup_id", lookupId)
            .ExecuteForObjects<LinkedColumnObject>();
    }

    public List<LookupValueCountObject> GetLookupValueCountObjectsByLookupId(int lookupId, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("lookup_id", lookupId)
            .ExecuteForObjects<LookupValueCountObject>();
    }

    public List<LinkedColumnSyncStats> GetLinkedColumnsSyncStats(int lookupId, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("lookup_id", lookupId)
                .ExecuteForObjects<LinkedColumnSyncStats>();
    }

    public List<string> GetLookupApprovedValues(int lookupId, int numberOfValues, DbTransaction transaction = null)
    {
        // The row count is spliced in as text, and the result is read as a list of strings from
        // the value column.
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("lookup_id", lookupId)
                .AddCustomParameter("NUMBER_OF_VALUES", numberOfValues.ToString())
                .ExecuteForValues<string>("value");
    }

    /// <summary>
    /// Get dictionary of all lookup values - regardless to visibility i.e. filtering flag IsVisible
    /// Key: lookup value
    /// Value: row id
    /// </summary>
    public Dictionary<string, int> GetLookupRawValues(int lookupId, DbTransaction transaction = null)
    {
        // Keys compare case-insensitively, so two values that differ only in case, such as "Yes"
        // and "yes", make ToDictionary throw ArgumentException. A null value also throws, because
        // it cannot be a key.
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("lookup_id", lookupId)
                .ExecuteForObjects<LookupValueRawObject>()
                .ToDictionary(x => x.Value, x => x.Id, StringComparer.OrdinalIgnoreCase);
    }

    public List<SimpleDocumentationObject> GetDatabasesWithLookups(DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForObjects<SimpleDocumentationObject>();
    }

    public async Task<List<LinkedColumnObject>> GetLinkableColumns(bool loadOnlyLinked, IEnumerable<int> initialColumnsToBeLinkedIds, int lookupId, string filter, int? maxResultsCount, CancellationToken cancellationToken, DbTransaction transaction = null)
    {
        // With loadOnlyLinked set, the filter and maxResultsCount are ignored.
        if (loadOnlyLinked)
        {
            if (initialColumnsToBeLinkedIds == null || !initialColumnsToBeLinkedIds.Any())
            {
                // With no extra ids, this runs the same command as GetColumnsLinkedToLookup,
                // synchronously, and so without using cancellationToken.
                return GetCommand(nameof(GetColumnsLinkedToLookup), transaction).AddParameter("lookup_id", lookupId).ExecuteForObjects<LinkedColumnObject>();
            }
            return await GetLinkedColumnsAndWithIds(initialColumnsToBeLinkedIds, lookupId, cancellationToken, transaction);
        }

        // Wildcards are escaped before the filter is split, so each word is matched literally by
        // the LIKE conditions, which use ESCAPE '\'.
        var wordsList = FilteringHelpers.SplitSearchWords(EscapingSql.EscapeSearchWordsWildcards(filter));
        // A null maxResultsCount leaves TOP_RESULTS empty; for example, 50 becomes "TOP 50".
        return await GetCommand(MethodName.GetMethodName(), transaction)
            .AddParameter("lookup_id", lookupId)
            .AddCustomParameter("TOP_RESULTS", !maxResultsCount.HasValue ? string.Empty : $"TOP {maxResultsCount}")
            .AddCustomParameter("TABLES_COLUMNS_FILTER", GetTablesColumnsWhereFilterParameterForGetObjectsWithDataLinks(wordsList))
             .ExecuteForObjectsAsync<LinkedColumnObject>(cancellationToken);
    }

    /// <summary>
    /// Joins the ids into a comma list, for example [4, 9, 12] → "4,9,12". GetLinkableColumns calls
    /// this only when the list is non-empty.
    /// </summary>
    public async Task<List<LinkedColumnObject>> GetLinkedColumnsAndWithIds(IEnumerable<int> initialColumnsToBeLinkedIds,
                int lookupId, CancellationToken cancellationToken, DbTransaction transaction = null) =>
        await GetCommand(MethodName.GetMethodName(), transaction)
            .AddParameter("lookup_id", lookupId)
            .AddCustomParameter("COLUMNS_IDS", string.Join(",", initialColumnsToBeLinkedIds))
            .ExecuteForObjectsAsync<LinkedColumnObject>(cancellationToken);

    private string GetTablesColumnsWhereFilterParameterForGetObjectsWithDataLinks(List<string> wordsList)
    {
        // No words means no extra condition, so the spliced text is empty.
        if (wordsList.Count == 0) return string.Empty;
        // Each word is compared with a dotted path built from the [td] name and title, the table
        // schema and name, and the column name. COALESCE drops null parts, so for example "crm" +
        // "dbo" + "orders" + "status" becomes "crm.dbo.orders.status", and the word "orders.st"
        // matches across the dot. The column title is checked separately, and LOWER on both sides
        // makes the match case-insensitive.
        string expression = @"(LOWER(COALESCE([td].[name] + '.', '') + COALESCE([td].[title] + '.', '') + COALESCE([t].[schema] + '.', '') + COALESCE([t].[name] + '.', '') + COALESCE([c].[name], '')) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\'
             OR LOWER([c].[title]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\')";
        return FilteringHelpers.JoinConditionStrings(wordsList, expression, true);
    }

    public List<ExtendedBaseDataObjectWithHost> GetLookupsByDatabaseForExport(int databaseId, DbTransaction transaction = null)
    {
        // The custom fields are given the alias "l" here instead of "lookups".
        var command = this.GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .SetCustomFieldsForSelect("l", "CUSTOM_FIELDS");

        return command
                .ExecuteForObjects<ExtendedBaseDataObjectWithHost>();
    }

    public List<ExtendedBaseDataObjectWithHost> GetObjectsByIDsForExport(List<int> objectIDs, DbTransaction transaction = null)
    {
        // A null or empty list gives an empty result without querying.
        if (objectIDs == null || objectIDs.Count == 0)
        {
            return new List<ExtendedBaseDataObjectWithHost>();
        }
        // The ids are spliced into the SQL text as one comma-separated list, not bound as separate
        // parameters.
        return this.GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("IDS", string.Join(",", objectIDs))
                .SetCustomFieldsForSelect("l", "CUSTOM_FIELDS")
                .ExecuteForObjects<ExtendedBaseDataObjectWithHost>();
    }
}
