/*
 * Declares the read side of lookups: menu entries, the lookup record and its values, columns
 * linked or linkable to a lookup, value counts, sync statistics and rows for export. Two members
 * return a Task; the rest return synchronously, and every member takes an optional DbTransaction
 * last. GetLinkableColumns is the only member that takes a CancellationToken, a filter string and
 * a nullable result cap.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Lookups;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.Data.Base.Interfaces.Select.Lookups
{
    public interface ILookupsCommands
    {
        ObjectForMenuObject GetLookupForMenu(int lookupId, DbTransaction transaction = null);
        List<ObjectForMenuObject> GetLookupsByDatabaseForMenu(int databaseId, DbTransaction transaction = null);
        List<ObjectForMenuObject> GetObjectsForMenu(DbTransaction transaction = null);
        Task<List<ObjectForMenuObject>> GetObjectsForMenuAsync(DbTransaction transaction = null);
        List<LookupValueObject> GetLookupValues(int lookupId, DbTransaction transaction = null);
        List<LookupValueObject> GetApprovedLookupValues(int lookupId, DbTransaction transaction = null);
        List<int> GetLookupsIdsByDatabase(int databaseId, DbTransaction transaction = null);
        LookupObject GetLookup(int lookupId, DbTransaction transaction = null);
        List<LookupObjectWithoutDescription> GetLookupsByDatabaseWithoutDescription(int databaseId, DbTransaction transaction = null);
        List<LookupObjectWithoutDescription> GetLookupsByDomainWithoutDescription(int domainId, bool isTreeView, bool includeNestedAreas, int? documentationId = default, DbTransaction transaction = null);
        List<LookupObjectWithoutDescription> GetLookupsByAreaWithoutDescription(int areaId, bool isTreeView, bool includeNestedAreas, int? documentationId = default, DbTransaction transaction = null);
        /// <summary>
        /// Every table and column name the lookup uses is passed in as a string. The caller
        /// supplies fieldName, tableName, objectIdName, joinTableName and joinColumnName; the
        /// method does not fix them.
        /// </summary>
        List<SuggestedDescriptionObject> GetSuggestedDescriptionByColumnName(int objectId, string fieldName, string tableName, string objectIdName, string joinTableName, string joinColumnName, DbTransaction transaction = null);
        List<LinkedColumnObject> GetColumnsLinkedToLookup(int lookupId, DbTransaction transaction = null);
        /// <summary>
        /// Named without an Async suffix but returns a Task. initialColumnsToBeLinkedIds lets the
        /// caller pass column ids alongside loadOnlyLinked. maxResultsCount is nullable, so the cap
        /// is optional.
        /// </summary>
        Task<List<LinkedColumnObject>> GetLinkableColumns(bool loadOnlyLinked, IEnumerable<int> initialColumnsToBeLinkedIds, int lookupId, string filter, int? maxResultsCount, System.Threading.CancellationToken cancellationToken, DbTransaction transaction = null);
        List<LookupValueCountObject> GetLookupValueCountObjectsByLookupId(int lookupId, DbTransaction transaction = null);
        /// <summary>
        /// numberOfValues is a plain int with no bound in the signature. The result is a list of
        /// value strings, not LookupValueObject records.
        /// </summary>
        List<string> GetLookupApprovedValues(int lookupId, int numberOfValues, DbTransaction transaction = null);
        /// <summary>
        /// Returns a Dictionary keyed by string, so each raw value appears at most once, paired
        /// with an int.
        /// </summary>
        Dictionary<string, int> GetLookupRawValues(int lookupId, DbTransaction transaction = null);
        List<SimpleDocumentationObject> GetDatabasesWithLookups(DbTransaction transaction = null);
        List<ExtendedBaseDataObjectWithHost> GetLookupsByDatabaseForExport(int databaseId, DbTransaction transaction = null);
        /// <summary>
        /// Takes an explicit id list instead of a database id, and returns the same
        /// ExtendedBaseDataObjectWithHost shape as the member above.
        /// </summary>
        List<ExtendedBaseDataObjectWithHost> GetObjectsByIDsForExport(List<int> objectIDs, DbTransaction transaction = null);
        int GetLookupAllValuesCount(int lookupId, DbTransaction transaction = null);
        List<LinkedColumnSyncStats> GetLinkedColumnsSyncStats(int lookupId, DbTransaction transaction = null);
    }
}
