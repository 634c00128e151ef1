/*
 * Builds and serves a cache of menu objects in allMenuObjects, which holds one dictionary per
 * object type, keyed by object id, for lookups, linked sources and table-, procedure- and
 * report-like objects. GetObjectMenuObjectsAsync preloads every type through a fresh unit of work,
 * while GetMenuObjects and GetMenuObjectsAsync fill a single type on demand from the shared
 * StaticData.UnitOfWork. Every fill goes through GetOrAdd, so a type that is already cached is not
 * loaded again. The count methods read the per-database and per-glossary views through
 * TryGetIndexed, and area and domain links are cached lazily by parent id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Brivitro.App.Data;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.Licences;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.App.MenuTree.Collections;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.MenuTree.Controllers
{
    public partial class NavigationDataLayerController : INavigationDataLayerController
    {
        #region Objects

        private async Task GetObjectMenuObjectsAsync()
        {
            // The unit of work is disposed when the method returns, which is after every awaited
            // query has completed.
            using var unitOfWork = StaticData.ConcurrentUnitOfWorkFactory.Create();
            
            // Without a lookup licence, a completed task holding an empty dictionary stands in for
            // the query, so the awaits below need no special case.
            var lookupTask = LookupsHelper.HasLicense
                ? unitOfWork.Value.Lookups.GetObjectsForMenuAsync()
                : Task.FromResult(new Dictionary<int, ObjectForMenuObject>());

            // All queries are started before the first await, so none of them is issued only after
            // another has finished.
            var linkedSourceTask = unitOfWork.Value.LinkedSources.GetAllLinkedSourcesForMenuAsync();
            var tableLikeTask = unitOfWork.Value.Table.GetAllObjectsForMenuAsync();
            var procedureLikeTask = unitOfWork.Value.Procedure.GetAllObjectsForMenuAsync();
            var reportLikeTask = unitOfWork.Value.Report.GetAllObjectsForMenuAsync();

            var lookupDict = await lookupTask;
            var linkedSourceDict = await linkedSourceTask;
            var tableLikeList = await tableLikeTask;
            var procedureLikeList = await procedureLikeTask;
            var reportLikeList = await reportLikeTask;

            // GetOrAdd keeps an entry that already exists, so a type loaded earlier on demand
            // keeps its earlier dictionary and the freshly read one is dropped.
            allMenuObjects ??= new IndexedDictionaryForDictionary<SharedObjectTypeEnum.ObjectType, ObjectForMenuObject>();
            allMenuObjects.GetOrAdd(SharedObjectTypeEnum.ObjectType.Lookup, _ => lookupDict);
            allMenuObjects.GetOrAdd(SharedObjectTypeEnum.ObjectType.LinkedSource, _ => linkedSourceDict);
            // The table query returns several object types in one list. Grouping splits it per
            // type, so a list of 3 tables and 2 views becomes two cache entries. ToDictionary
            // throws if an id repeats within one type.
            tableLikeList.GroupBy(x => x.ObjectTypeEnum).ForEach(x =>
                allMenuObjects.GetOrAdd(x.Key, y => x.ToDictionary(key => key.Id)));
            procedureLikeList.GroupBy(x => x.ObjectTypeEnum).ForEach(x =>
                allMenuObjects.GetOrAdd(x.Key, y => x.ToDictionary(key => key.Id)));
            reportLikeList.GroupBy(x => x.ObjectTypeEnum).ForEach(x =>
                allMenuObjects.GetOrAdd(x.Key, y => x.ToDictionary(key => key.Id)));
        }

        /// <summary>
        /// On first use, both link caches are built from all domain and area links, mapped to
        /// LinkedObject and grouped by ParentId. Later calls reuse them without querying again. For
        /// an unknown parent id, a new empty set is returned that is not stored in the cache. Any
        /// type other than Area or Domain throws NotSupportedException.
        /// </summary>
        public HashSet<LinkedObject> GetObjectsLinkedToLinkableContainer(SharedObjectTypeEnum.ObjectType areaDomainType,
            int areaDomainId)
        {
            allMenuDomainLinks ??= mapper.Map<IEnumerable<LinkedObject>>(StaticData.UnitOfWork.DomainLinks.GetAll())
                .GroupBy(x => x.ParentId).ToDictionary(y => y.Key, y => y.ToHashSet());
            allMenuAreaLinks ??= mapper.Map<IEnumerable<LinkedObject>>(StaticData.UnitOfWork.AreaLinks.GetAll())
                .GroupBy(x => x.ParentId).ToDictionary(y => y.Key, y => y.ToHashSet());
            
            return areaDomainType switch
            {
                SharedObjectTypeEnum.ObjectType.Area => 
                    allMenuAreaLinks.GetValueOrDefault(areaDomainId, new HashSet<LinkedObject>()),
                SharedObjectTypeEnum.ObjectType.Domain => 
                    allMenuDomainLinks.GetValueOrDefault(areaDomainId, new HashSet<LinkedObject>()),
                _ => throw new NotSupportedException($"Type {areaDomainType} is not declared in the 'GetLinkedObjects' method")
            };
        }

        /// <summary>
        /// The arms are tested in order: Lookup first, then the table, procedure and report
        /// predicates, then LinkedSource. A type accepted by more than one predicate is loaded by
        /// the first matching arm. Unsupported types throw.
        /// </summary>
        public Dictionary<int, ObjectForMenuObject> GetMenuObjects(SharedObjectTypeEnum.ObjectType objectType)
        {
            allMenuObjects ??= new IndexedDictionaryForDictionary<SharedObjectTypeEnum.ObjectType, ObjectForMenuObject>();
            
            return objectType switch
            {
                SharedObjectTypeEnum.ObjectType.Lookup => allMenuObjects.GetOrAdd(objectType, x =>
                    LookupsHelper.HasLicense
                        ? StaticData.UnitOfWork.Lookups.GetObjectsForMenu().ToDictionary(key => key.Id)
                        : new Dictionary<int, ObjectForMenuObject>()),

                _ when SharedObjectTypeEnum.IsTableLikeObject(objectType) =>
                    allMenuObjects.GetOrAdd(objectType, x => StaticData.UnitOfWork.Table.GetObjectsByTypeForMenu(objectType).ToDictionary(key => key.Id)),

                _ when SharedObjectTypeEnum.IsProcedureLikeObject(objectType) =>
                    allMenuObjects.GetOrAdd(objectType, x => StaticData.UnitOfWork.Procedure.GetObjectsByTypeForMenu(objectType).ToDictionary(key => key.Id)),

                _ when SharedObjectTypeEnum.IsReportLikeObject(objectType) =>
                    allMenuObjects.GetOrAdd(objectType, x => StaticData.UnitOfWork.Report.GetObjectsByTypeForMenu(objectType).ToDictionary(key => key.Id)),

                SharedObjectTypeEnum.ObjectType.LinkedSource => allMenuObjects.GetOrAdd(objectType,
                    x => StaticData.UnitOfWork.LinkedSources.GetAllLinkedSourcesForMenu()
                        .ToDictionary(key => key.Id, value => value as ObjectForMenuObject)),

                _ => throw new NotSupportedException($"Type {objectType} is not declared in the '{nameof(GetMenuObjects)}' method")
            };
        }

        /// <summary>
        /// Async twin of GetMenuObjects with the same arm order and caching. Its error message
        /// names GetMenuObjects through nameof.
        /// </summary>
        public async Task<Dictionary<int, ObjectForMenuObject>> GetMenuObjectsAsync(SharedObjectTypeEnum.ObjectType objectType)
        {
            allMenuObjects ??= new IndexedDictionaryForDictionary<SharedObjectTypeEnum.ObjectType, ObjectForMenuObject>();

            return objectType switch
            {
                SharedObjectTypeEnum.ObjectType.Lookup => await allMenuObjects.GetOrAddAsync(objectType, x =>
                    LookupsHelper.HasLicense
                        ? StaticData.UnitOfWork.Lookups.GetObjectsForMenuAsync()
                        : Task.FromResult(new Dictionary<int, ObjectForMenuObject>())),

                _ when SharedObjectTypeEnum.IsTableLikeObject(objectType) =>
                    await allMenuObjects.GetOrAddAsync(objectType, x => StaticData.UnitOfWork.Table.GetObjectsByTypeForMenuAsync(objectType)),

                _ when SharedObjectTypeEnum.IsProcedureLikeObject(objectType) =>
                    await allMenuObjects.GetOrAddAsync(objectType, x => StaticData.UnitOfWork.Procedure.GetObjectsByTypeForMenuAsync(objectType)),

                _ when SharedObjectTypeEnum.IsReportLikeObject(objectType) =>
                    await allMenuObjects.GetOrAddAsync(objectType, x => StaticData.UnitOfWork.Report.GetObjectsByTypeForMenuAsync(objectType)),

                SharedObjectTypeEnum.ObjectType.LinkedSource => await allMenuObjects.GetOrAddAsync(objectType,
                    x => StaticData.UnitOfWork.LinkedSources.GetAllLinkedSourcesForMenuAsync()),

                _ => throw new NotSupportedException($"Type {objectType} is not declared in the '{nameof(GetMenuObjects)}' method")
            };
        }

        public List<ObjectForMenuObject> GetMenuObjectsByDatabaseId(SharedObjectTypeEnum.ObjectType objectType,
            int databaseId)
        {
            // The result is discarded; the call only makes sure the type is loaded before the
            // index is read, and it throws for unsupported types.
            GetMenuObjects(objectType);

            // A database with no objects of this type yields a new empty list rather than null.
            return allMenuObjects.TryGetIndexedByType(databaseId, objectType, out var objects)
                ? objects.ToList()
                : new List<ObjectForMenuObject>();
        }

        /// <summary>
        /// Returns 0 until both the object and database caches exist. A Fabric lakehouse counts as
        /// 0 unless the SQL endpoints functionality is on. Lookups are counted only with a licence:
        /// a database with 10 tables and 4 lookups gives 14 when licensed and 10 when not.
        /// </summary>
        public int GetObjectsCountByDatabaseId(int databaseId)
        {
            if (allMenuObjects == null || allMenuDatabases == null)
                return 0;

            if (
            allMenuDatabases.TryGetValue(databaseId, out DocumentationForMenuObject doc) &&
                    doc!.DatabaseClass == SharedDatabaseClassEnum.DatabaseClass.FabricLakehouse &&
                    !Functionalities.HasFunctionality(FunctionalityEnum.Functionality.SQLEndpoints))
                return 0;

            if (!allMenuObjects.TryGetIndexed(databaseId, out var dictionary))
                return 0;

            var count = 0;
            foreach (var keyValuePair in dictionary)
                if (keyValuePair.Key != SharedObjectTypeEnum.ObjectType.Lookup
                    || LookupsHelper.HasLicense)
                    count += keyValuePair.Value.Count;

            return count;
        }

        public int GetObjectsCountByGlossaryId(int glossaryId)
        {
            // The comparison with true makes a null terms cache count as not found, so the count
            // is 0 when the glossary functionality is off, the cache is missing or the glossary
            // has no entry.
            if (!Functionalities.HasFunctionality(FunctionalityEnum.Functionality.Glossary) ||
                allMenuTerms?.TryGetIndexed(glossaryId, out var objects) != true)
                return 0;

            return objects.Count;
        }

        /// <summary>
        /// Adds the counts for every cached database and glossary.
        /// </summary>
        public int GetAllObjectsCount()
        {
            try
            {
                var count = 0;
                foreach (var databaseId in allMenuDatabases.Keys)
                    count += GetObjectsCountByDatabaseId(databaseId);

                foreach (var glossaryId in allMenuGlossaries.Keys)
                    count += GetObjectsCountByGlossaryId(glossaryId);

                return count;
            }
            catch
            {
                return 0;
            }
        }

        #endregion

    }
}
