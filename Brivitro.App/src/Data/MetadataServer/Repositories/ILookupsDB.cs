/*
 * Declares the repository contract for lookups, built on IRepository over the Entity Framework
 * Lookups entity. Its members read lookups and their values, link table columns to a lookup, and
 * insert, update and delete lookups and values. Synchronous and Task-based members sit side by
 * side. Several writes take an optional DbTransaction. The column-linking and designer methods
 * take a CancellationToken followed by an int minorActionStep.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Lookups;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    using Lookups = Brivitro.Repository.EntityFrameworkModel.Models.Lookups;
    /// <summary>
    /// The alias above makes Lookups name the Entity Framework model type here. The generic base
    /// and GetLookupWithDatabase therefore deal in that entity, while most other members return
    /// model objects such as LookupObject or LookupObjectWithoutDescription.
    /// </summary>
    public interface ILookupsDB : IRepository<Lookups>
    {
		/// <summary>
		/// The signature pairs one string value and one field name with a whole list of ids.
		/// BulkCopyLookupsUpdateSingle, below, instead takes a map of string keys to values for a
		/// single id.
		/// </summary>
		void BulkCopyLookupsUpdate(List<int> ids, string value, string fieldName);
		/// <summary>
		/// The transaction parameter defaults to null, so callers that do not hold a transaction
		/// can omit it.
		/// </summary>
		void BulkCopyLookupsUpdateSingle(int id, Dictionary<string, object> keyValuePairs, DbTransaction transaction = null);
        /// <summary>
        /// The nullable int return lets an implementation hand back no id at all, so callers must
        /// check for null before using the result.
        /// </summary>
        Task<int?> CreateLookupAsync(string lookupName, string title, int databaseId, int workflowStatusId, CancellationToken cancellationToken);
        void DeleteLookups(IEnumerable<int> ids);
        Task DeleteLookupValuesAsync(IEnumerable<int> valuesIds, CancellationToken cancellationToken);        
        List<LookupValueObject> GetApprovedLookupValues(int lookupId);
        List<SimpleDocumentationObject> GetDatabasesWithLookups();
        /// <summary>
        /// The nullable maxResultsCount and the filter string are passed alongside the lookup id.
        /// Both loadOnlyLinked and the initial column ids are supplied by the caller as well.
        /// </summary>
        Task<List<LinkedColumnObject>> GetLinkableColumnsAsync(bool loadOnlyLinked, IEnumerable<int> initialColumnsToBeLinkedIds, int lookupId, string filter, int? maxResultsCount, CancellationToken cancellationToken);
        List<LinkedColumnObject> GetLinkedColumns(int lookupId);
        List<LinkedColumnSyncStats> GetLinkedColumnsSyncStats(int lookupId);
        int GetLookupAllValuesCount(int lookupId);
        List<string> GetLookupApprovedValues(int lookupId, int numberOfValues);
        LookupObject GetLookupById(int lookupId);
        Lookups GetLookupWithDatabase(int lookupId);
        Dictionary<string, int> GetLookupRawValues(int lookupId);
        /// <summary>
        /// Both this method and the domain variant take the same ViewType, nested-areas flag and
        /// nullable documentation id. They differ only in whether the first id is an area or a
        /// domain.
        /// </summary>
        List<LookupObjectWithoutDescription> GetLookupsByAreaWithoutDescription(int areaId, App.MenuTree.Views.ViewType viewType, bool includedNestedAreas, int? documentationId);
		List<ExtendedBaseDataObjectWithHost> GetLookupsByDatabaseForExport(int databaseId);
        /// <summary>
        /// This member returns an IQueryable, where its neighbours return lists. A caller can
        /// therefore compose further LINQ operators onto the result instead of receiving finished
        /// objects.
        /// </summary>
        System.Linq.IQueryable<Lookups> GetLookupsByDatabaseForMenu(int databaseId);
        List<LookupObjectWithoutDescription> GetLookupsByDatabaseWithoutDescription(int databaseId);
        List<LookupObjectWithoutDescription> GetLookupsByDomainWithoutDescription(int domainId, App.MenuTree.Views.ViewType viewType, bool includedNestedAreas, int? documentationId);
        /// <summary>
        /// The notDeletedOnly flag defaults to false when omitted.
        /// </summary>
        List<int> GetLookupsIdsByDatabase(int databaseId, bool notDeletedOnly = false);
        List<LookupValueCountObject> GetLookupValueCountObjects(int lookupId);
		List<ExtendedBaseDataObjectWithHost> GetObjectsByIDsForExport(List<int> objectIDs);
		List<ObjectForMenuObject> GetObjectsForMenu();
        Task<Dictionary<int, ObjectForMenuObject>> GetObjectsForMenuAsync();
        List<SuggestedDescriptionObject> GetSuggestedDescriptionsByColumnName(int objecId, string fieldName, string tableName,
            string objectIdName, string joinTableName, string joinColumnName);
        /// <summary>
        /// This variant takes the column values as a List and returns a LinkColumnWithValuesResult.
        /// Note that cancellationToken comes before minorActionStep in both linking methods.
        /// </summary>
        Task<LinkColumnWithValuesResult> LinkColumnAndAddValuesAsync(int lookupId, int columnId, List<LookupValueFromDatabase> columnValues,
            CancellationToken cancellationToken, int minorActionStep);
        /// <summary>
        /// Unlike the method above, this one takes the values as an array and returns a plain Task,
        /// so no result object reaches the caller.
        /// </summary>
        Task LinkColumnAndAddValuesAfterCreatingLookupAsync(int lookupId, int columnId, LookupValueFromDatabase[] columnValues,
            CancellationToken cancellationToken, int minorActionStep);
        /// <summary>
        /// The lookup id is nullable here, unlike in the other linking methods.
        /// </summary>
        void LinkColumnsToLookup(int? lookupId, IEnumerable<int> columnsIds);
        /// <summary>
        /// The stepProgress flag and the optional transaction are independent of each other.
        /// Passing no transaction supplies null.
        /// </summary>
        Task InsertValuesWithCustomFieldsAsync(int lookupId, LookupValue[] lookupValues, CancellationToken cancellationToken, bool stepProgress, DbTransaction transaction = null);
        void UpdateLookupWithCustomFields(Lookup lookup);
        void UpdateLookupsDatabase(IEnumerable<int> lookupsIDs, int targetDatabaseId);
		void UpdateLookupWithCustomFieldsAndLinkedDomainAndAreas(Lookup lookup);
        /// <summary>
        /// Inserts, updates and deletions arrive as three separate arrays. The first two hold
        /// LookupValue objects, and the deletions are given as plain int ids.
        /// </summary>
        Task UpdateLookupFromDesignerAsync(int lookupId, string name, string title, LookupValue[] valuesForInserting, LookupValue[] valuesForUpdate, int[] valuesForDeleting, CancellationToken cancellationToken, int minorActionStep);
        void UpdateLookupNameTitle(int lookupId, string name, string title);
        Task UpdateLookupValuesAsync(LookupValue[] lookupValues, CancellationToken cancellationToken);
        bool Exists(int objectId);
        int GetLinkedColumnsCount(int lookupId);
        Task<List<int>> GetLinkedColumnsIdsAsync(int lookupId);
        Task<List<int>> GetLinkedTermsIdsAsync(int lookupId);
        Task<List<ObjectWithLinkForDomainArea>> GetLookupObjectsNotLinkedToDomainsAsync(string domainClass, List<int> databaseIds, CancellationToken cancellationToken);
        Task<List<ObjectNotAssignedToCF>> GetLookupObjectsNotAssignedToCFAsync(string cfFieldName, List<int> databaseIds, CancellationToken cancellationToken);
        /// <summary>
        /// This method returns nothing. Any refreshed counters can reach the caller only through
        /// the objects in the passed list or through state outside the call.
        /// </summary>
        void RefreshLookupSummaryCounters(List<LookupObjectWithoutDescription> lookupObjectWithoutDescriptionForSummary);
    }
}
