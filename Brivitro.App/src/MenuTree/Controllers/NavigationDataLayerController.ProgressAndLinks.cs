/*
 * Keeps the navigation tree's in-memory menu caches in step with the repository and attaches
 * documentation progress to their nodes. ReloadContainerObjects drops one container's cached terms
 * or objects of one type and refetches them; ReloadProgress can first blank every cached node and
 * then routes each progress record from the progress service to the matching cached domain, area,
 * database, glossary, term or object. Licence checks and sync state decide whether a node gets its
 * real progress or an empty one. The area and domain link caches, keyed by container id, answer
 * which containers link an object and how many objects sit under a domain or an area subtree. Two
 * static async loaders build id-keyed dictionaries of databases and domains through an owned
 * concurrent unit of work that is disposed when each returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.App.Classes;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Documentation.Services;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Forms;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.Lookups;
using Brivitro.App.Licences;
using Brivitro.App.MenuTree.Collections;
using Brivitro.App.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Progress;
using Autofac.Features.OwnedInstances;
using Brivitro.App.Data;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.App.MenuTree.Controllers
{
    public partial class NavigationDataLayerController : INavigationDataLayerController
    {
        #region Reload structure with data and progress information

        #region Basic structure

        /// <summary>
        /// Replaces the cached menu entries of one container and one object type with fresh
        /// repository data; containerId is the glossary id for terms and the database id for every
        /// other type. Terms, linked sources and licensed lookups return from the switch; other
        /// types fall through to the table, procedure and report group checks, and a Lookup without
        /// licence also falls through to them.
        /// </summary>
        private void ReloadContainerObjects(int containerId, SharedObjectTypeEnum.ObjectType objectsType)
        {
            switch (objectsType)
            {
                case SharedObjectTypeEnum.ObjectType.Term:
                    {
                        // Created on first use; the extra int index is keyed on each term's
                        // DatabaseId.
                        if (allMenuTerms == null)
                        {
                            allMenuTerms = new IndexedDictionary<int, TermForMenuObject, int>(x => x.DatabaseId);
                        }

                        // Drops the ids currently listed for this glossary before re-adding, so
                        // terms deleted in the repository leave the cache; ToList materialises the
                        // ids first, so removal never runs while that sequence is still being
                        // enumerated.
                        GetTermObjectsByGlossaryId(containerId).Select(x => x.Id).ToList().ForEach(x =>
                            {
                                allMenuTerms.Remove(x);
                            });
                        StaticData.UnitOfWork.Term.GetAllTermsForMenuByGlossaryId(containerId).ForEach(x =>
                           {
                               // GetOrAdd keeps any entry still present under the same id and
                               // discards the fresh copy, so only ids freed by the removal above
                               // are replaced.
                               allMenuTerms.GetOrAdd(x.Id, idx => x);
                           });
                        return;
                    }
                case SharedObjectTypeEnum.ObjectType.LinkedSource:
                    {
                        if (allMenuObjects == null)
                        {
                            allMenuObjects = new IndexedDictionaryForDictionary<SharedObjectTypeEnum.ObjectType, ObjectForMenuObject>();
                        }

                        // RemoveByIndex runs only when the container already has cached entries of
                        // this type; the out value is discarded.
                        if (allMenuObjects.TryGetIndexedByType(containerId, objectsType, out var _))
                        {
                            allMenuObjects.RemoveByIndex(containerId, SharedObjectTypeEnum.ObjectType.LinkedSource);
                        }
                        StaticData.UnitOfWork.LinkedSources.GetLinkedSourcesForMenuByDatabase(containerId).ForEach(x =>
                        {
                            allMenuObjects.GetOrAddObject(objectsType, x.Id, idx => x);
                        });
                        return;
                    }
                case SharedObjectTypeEnum.ObjectType.Lookup:
                    if (LookupsHelper.HasLicense)
                    {
                        if (allMenuObjects == null)
                        {
                            allMenuObjects = new IndexedDictionaryForDictionary<SharedObjectTypeEnum.ObjectType, ObjectForMenuObject>();
                        }

                        if (allMenuObjects.TryGetIndexedByType(containerId, objectsType, out var _))
                        {
                            allMenuObjects.RemoveByIndex(containerId, SharedObjectTypeEnum.ObjectType.Lookup);
                        }
                        // A new LookupsService is built on each reload from the shared unit of
                        // work and the controller's profiling services.
                        var lookupsService = new LookupsService(StaticData.UnitOfWork, dataProfilingService, dataProfilingManagerService);
                        lookupsService.GetLookupsByDatabaseForMenu(containerId).ForEach(lookupForMenuObject =>
                        {
                            allMenuObjects.GetOrAddObject(objectsType, lookupForMenuObject.Id, idx => lookupForMenuObject);
                        });
                        return;
                    }

                    break;
                default:
                    break;
            }

            // The three groups are checked in order, so a type is loaded by the first group it
            // belongs to; a type in none of them leaves the caches unchanged.
            if (SharedObjectTypeEnum.IsTableLikeObject(objectsType))
            {
                if (allMenuObjects == null)
                {
                    allMenuObjects = new IndexedDictionaryForDictionary<SharedObjectTypeEnum.ObjectType, ObjectForMenuObject>();
                }

                if (allMenuObjects.TryGetIndexedByType(containerId, objectsType, out var _))
                {
                    allMenuObjects.RemoveByIndex(containerId, objectsType);
                }

                // The repository is passed objectsType, so only that kind is fetched for the
                // database.
                StaticData.UnitOfWork.Table.GetByDatabaseForMenu(containerId, objectsType).ForEach(x =>
                {
                    allMenuObjects.GetOrAddObject(objectsType, x.Id, idx => x);
                });
            }
            else if (SharedObjectTypeEnum.IsProcedureLikeObject(objectsType))
            {
                if (allMenuObjects == null)
                {
                    allMenuObjects = new IndexedDictionaryForDictionary<SharedObjectTypeEnum.ObjectType, ObjectForMenuObject>();
                }

                if (allMenuObjects.TryGetIndexedByType(containerId, objectsType, out var _))
                {
                    allMenuObjects.RemoveByIndex(containerId, objectsType);
                }

                StaticData.UnitOfWork.Procedure.GetObjectsByDatabaseForMenu(containerId, objectsType).ForEach(x =>
                {
                    allMenuObjects.GetOrAddObject(objectsType, x.Id, idx => x);
                });
            }
            else if (SharedObjectTypeEnum.IsReportLikeObject(objectsType))
            {
                if (allMenuObjects == null)
                {
                    allMenuObjects = new IndexedDictionaryForDictionary<SharedObjectTypeEnum.ObjectType, ObjectForMenuObject>();
                }

                if (allMenuObjects.TryGetIndexedByType(containerId, objectsType, out var _))
                {
                    allMenuObjects.RemoveByIndex(containerId, objectsType);
                }

                StaticData.UnitOfWork.Report.GetByDatabaseForMenu(containerId, objectsType).ForEach(x =>
                {
                    allMenuObjects.GetOrAddObject(objectsType, x.Id, idx => x);
                });
            }
        }
        #endregion

        #region Reload all progress

        /// <summary>
        /// Progress is requested only for the object types present in allMenuObjects, plus Term
        /// when any term is cached, and each returned record is applied to the cached node of its
        /// type and id. allMenuObjects and allMenuTerms are read without null checks, so both must
        /// exist before the call.
        /// </summary>
        public void ReloadProgress(bool showWaitForm, ProgressTypeModel progressType, bool clearDataBeforeLoad = true)
        {
            if (showWaitForm)
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(BrivitroDesktop.SplashScreenManager, true);
            }

            // Keys are the object types that currently have an entry in the object cache.
            var objectsTypes = allMenuObjects.Keys.ToList();

            if (allMenuTerms.Count > 0)
            {
                objectsTypes.Add(SharedObjectTypeEnum.ObjectType.Term);
            }

            // With clearDataBeforeLoad false, nodes that get no record keep their earlier
            // progress.
            if (clearDataBeforeLoad)
            {
                ClearAllProgress();
            }

            var progresses = progressService.GetDocumentationProgress(progressType, objectsTypes);

            foreach (var progress in progresses)
            {
                // A record whose ObjectType string maps to no known type is skipped.
                var objectTypeNullable = SharedObjectTypeEnum.StringToType(progress.ObjectType);
                if (objectTypeNullable == null)
                {
                    continue;
                }
                var objectType = objectTypeNullable.Value;
                switch (objectType)
                {
                    case SharedObjectTypeEnum.ObjectType.DataSource:
                        // Records for ids that are not cached are ignored in every case below.
                        if (allMenuDomains.TryGetValue(progress.Id, out var domainMenuObject))
                        {
                            domainMenuObject.SetNodeProgress(progress);
                        }
                        break;
                    case SharedObjectTypeEnum.ObjectType.Area:
                        if (allMenuAreas.TryGetValue(progress.Id, out var areaMenuObject))
                        {
                            areaMenuObject.SetNodeProgress(progress);
                        }
                        break;
                    case SharedObjectTypeEnum.ObjectType.Database:
                        if (allMenuDatabases.TryGetValue(progress.Id, out var documentationForMenuObject))
                        {
                            // An LfPD-class database gets empty progress unless the licence grants
                            // desktop access to it; continue moves to the next record, which here
                            // has the same effect as break.
                            if (documentationForMenuObject.DatabaseClass == SharedDatabaseClassEnum.DatabaseClass.LfPD &&
                                    !Licences.Functionalities.HasFunctionality(FunctionalityEnum.Functionality.LfpdDesktopAccess))
                            {
                                documentationForMenuObject.SetEmptyNodeProgress();
                                continue;
                            }
                            documentationForMenuObject.SetNodeProgress(progress);
                        }
                        break;
                    case SharedObjectTypeEnum.ObjectType.Glossary:
                        if (allMenuGlossaries.TryGetValue(progress.Id, out var glossaryForMenuObject))
                        {
                            // A glossary shows its progress only when the licence grants glossary
                            // access; otherwise it is blanked.
                            if (Licences.Functionalities.HasFunctionality(FunctionalityEnum.Functionality.GlossaryAccess))
                                glossaryForMenuObject.SetNodeProgress(progress);
                            else
                                glossaryForMenuObject.SetEmptyNodeProgress();
                        }
                        break;
                    case SharedObjectTypeEnum.ObjectType.Term:
                        if (allMenuTerms.TryGetValue(progress.Id, out var termMenuObject))
                        {
                            termMenuObject.SetNodeProgress(progress);
                        }
                        break;
                    default:
                        // object
                        if (allMenuObjects.TryGetObjectValue(objectType, progress.Id, out var objectForMenuObject))
                        {
                            // Objects whose Status string equals the NotSynced state are shown
                            // with empty progress whatever the record holds.
                            if (objectForMenuObject.Status == SynchronizeStateEnum.StateToString(SynchronizeStateEnum.SynchronizeState.NotSynced))
                            {
                                objectForMenuObject.SetEmptyNodeProgress();
                            }
                            else
                            {
                                objectForMenuObject.SetNodeProgress(progress);
                            }
                        }
                        break;
                }
            }

            if (showWaitForm)
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(BrivitroDesktop.SplashScreenManager, false);
            }
        }

        /// <summary>
        /// Same flow as ReloadProgress but limited to terms: the term cache is optionally blanked,
        /// then each term record from GetTermsProgress is applied by id.
        /// </summary>
        public void ReloadProgressForTerms(bool showWaitForm, ProgressTypeModel progressType, bool clearDataBeforeLoad)
        {
            if (showWaitForm)
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(BrivitroDesktop.SplashScreenManager, true);
            }

            if (clearDataBeforeLoad)
            {
                // Each term node is blanked on its own, up to one worker per processor.
                Parallel.ForEach(allMenuTerms.Values, new ParallelOptions() { MaxDegreeOfParallelism = Environment.ProcessorCount }, x =>
                {
                    x.SetEmptyNodeProgress();
                });
            }

            var progresses = progressService.GetTermsProgress(progressType);

            foreach (var progress in progresses)
            {
                if (allMenuTerms.TryGetValue(progress.Id, out var termMenuObject))
                {
                    termMenuObject.SetNodeProgress(progress);
                }
            }

            if (showWaitForm)
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(BrivitroDesktop.SplashScreenManager, false);
            }
        }

        /// <summary>
        /// Blanks the progress of every cached node across all six caches. Terms and the per-type
        /// object dictionaries are processed with Parallel.ForEach; databases, glossaries, domains
        /// and areas then run as four Parallel.Invoke actions, and the limit of 4 lets all four run
        /// at once.
        /// </summary>
        private void ClearAllProgress()
        {
            Parallel.ForEach(allMenuTerms.Values, new ParallelOptions() { MaxDegreeOfParallelism = Environment.ProcessorCount }, x =>
            {
                x.SetEmptyNodeProgress();
            });

            // Each parallel item is one object type's inner dictionary, walked sequentially.
            Parallel.ForEach(allMenuObjects.Values, new ParallelOptions() { MaxDegreeOfParallelism = Environment.ProcessorCount }, x =>
            {
                foreach (var menuObject in x.Values)
                {
                    menuObject.SetEmptyNodeProgress();
                }
            });

            Parallel.Invoke(new ParallelOptions() { MaxDegreeOfParallelism = 4 },
            () =>
            {
                foreach (var database in allMenuDatabases.Values)
                {
                    database.SetEmptyNodeProgress();
                }
            }, () =>
            {
                foreach (var glossary in allMenuGlossaries.Values)
                {
                    glossary.SetEmptyNodeProgress();
                }
            }, () =>
            {
                foreach (var domain in allMenuDomains.Values)
                {
                    domain.SetEmptyNodeProgress();
                }
            }, () =>
            {
                foreach (var area in allMenuAreas.Values)
                {
                    area.SetEmptyNodeProgress();
                }
            }
            );
        }
        #endregion
        #endregion

        #region Areas

        /// <summary>
        /// Returns the ids from GetAreaWithAllChildsIds(areaId) whose cached link set contains the
        /// object. For example, if that call yields 5, 6 and 7 and only area 7's set holds the
        /// object, the result is [7].
        /// </summary>
        public List<int> GetAreaIdsWhereObjectIsLinkedFilterByRootArea(int areaId, int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            var rootArea = GetAreaWithAllChildsIds(areaId);

            List<int> areaIds = new List<int>();

            foreach (var id in rootArea)
            {
                if (allMenuAreaLinks.TryGetValue(id, out var areaIdHashSet))
                {
                    // A match relies on LinkedObject equality treating this newly built key, with
                    // the area id and Area type string as container, as equal to the stored entry.
                    if (areaIdHashSet.Contains(new LinkedObject(objectId, objectType.TypeToString(), id, SharedObjectTypeEnum.ObjectType.Area.TypeToString())))
                    {
                        areaIds.Add(id);
                    }

                }
            }

            return areaIds;
        }

        /// <summary>
        /// Checks only the areas indexed under the domain; a domain with no indexed areas returns
        /// an empty list.
        /// </summary>
        public List<int> GetAreaIdsWhereObjectIsLinkedFilterByDomain(int domainId, int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            if (!allMenuAreas.TryGetIndexed(domainId, out var menuAreas))
                return new List<int>();
            List<int> areaIds = new List<int>();

            foreach (var id in menuAreas.Select(x => x.Id))
            {
                if (allMenuAreaLinks.TryGetValue(id, out var areaIdHashSet))
                {
                    if (areaIdHashSet.Contains(new LinkedObject(objectId, objectType.TypeToString(), id, SharedObjectTypeEnum.ObjectType.Area.TypeToString())))
                    {
                        areaIds.Add(id);
                    }

                }
            }

            return areaIds;
        }
        #endregion

        #region Links

        /// <summary>
        /// Only domains (DataSource) and areas are supported; any other type throws
        /// NotImplementedException.
        /// </summary>
        public void ReloadObjectLinks(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            switch (objectType)
            {
                case SharedObjectTypeEnum.ObjectType.DataSource:
                    ReloadDomainLinks(objectId);
                    break;
                case SharedObjectTypeEnum.ObjectType.Area:
                    ReloadAreaLinks(objectId);
                    break;
                default:
                    throw new NotImplementedException($"Reloading links not implemented for type {objectType}");
            }
        }

        /// <summary>
        /// Refreshes the area link cache first and then the domain link cache.
        /// </summary>
        public void ReloadAllLinks()
        {
            ReloadAllAreasLinks();
            ReloadAllDomainsLinks();
        }
        #endregion

        #region Count linked objects   
        /// <summary>
        /// Counts the objects GetObjectsLinkedToLinkableContainer returns for the container.
        /// </summary>
        private int GetLinkedObjectsCount(SharedObjectTypeEnum.ObjectType objectType, int id)
        {
            return GetObjectsLinkedToLinkableContainer(objectType, id).Count;
        }

        /// <summary>
        /// Adds the domain's own linked objects to those of each area indexed under the domain; a
        /// null area cache or a domain with no areas gives the domain's count alone. Counts are
        /// summed, so an object linked at several levels counts once per link: domain 3 with 4
        /// links and areas 10 and 11 with 2 and 1 gives 7.
        /// </summary>
        public int GetLinkedObjectsWithNestedAreasCountByDomainId(int id)
        {
            var count = GetLinkedObjectsCount(SharedObjectTypeEnum.ObjectType.DataSource, id);

            if (allMenuAreas?.TryGetIndexed(id, out var areas) ?? false)
            {
                // The area ids are copied into an array before each area's count is taken.
                var childCount = areas.Select(x => x.Id).ToArray().Select(x => GetLinkedObjectsCount(SharedObjectTypeEnum.ObjectType.Area, x)).Sum();
                return count + childCount;

            }
            else
            {
                return count;
            }
        }

        /// <summary>
        /// Sums the linked-object counts of the area and every id GetAreaWithAllChildsIds returns
        /// for it.
        /// </summary>
        public int GetLinkedObjectsWithNestedAreasCountByAreaId(int id)
        {
            return GetAreaWithAllChildsIds(id).Select(x => GetLinkedObjectsCount(SharedObjectTypeEnum.ObjectType.Area, x)).Sum();
        }
        #endregion

        #region Objects - Linked areas and domains
        /// <summary>
        /// Scans every cached area link set and returns the area ids (the dictionary keys) whose
        /// set holds a link with the given object id and type.
        /// </summary>
        public List<int> GetAreasLinkedToObject(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            return allMenuAreaLinks.Where(x => x.Value.Any(a => a.LinkedObjectId == objectId && a.LinkedObjectTypeEnum == objectType)).Select(x => x.Key).ToList();
        }

        /// <summary>
        /// Same scan over the domain link cache, returning domain ids.
        /// </summary>
        public List<int> GetDomainsLinkedToObject(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            return allMenuDomainLinks.Where(x => x.Value.Any(a => a.LinkedObjectId == objectId && a.LinkedObjectTypeEnum == objectType)).Select(x => x.Key).ToList();
        }
        #endregion

        #region Menu data loading
        /// <summary>
        /// The using declaration keeps the owned unit of work alive across the await and disposes
        /// it when the method returns. ToDictionary keys by DatabaseId and throws if two rows share
        /// one.
        /// </summary>
        internal static async Task<Dictionary<int, DocumentationForMenuObject>> GetAllMenuDatabasesAsync()
        {
            using Owned<IConcurrentUnitOfWork> unitOfWork = StaticData.ConcurrentUnitOfWorkFactory.Create();
            var databases = await unitOfWork.Value.Database.GetDataWithoutGlossaryForMenuAsync();
            return databases.ToDictionary(x => x.DatabaseId);
        }

        /// <summary>
        /// Loads the domains through its own owned unit of work, disposed on return; the dictionary
        /// is keyed by Id, and ToDictionary throws on a repeated id.
        /// </summary>
        internal static async Task<Dictionary<int, DomainForMenuObject>> GetAllMenuDomainsAsync()
        {
            using Owned<IConcurrentUnitOfWork> unitOfWork = StaticData.ConcurrentUnitOfWorkFactory.Create();
            var domains = await unitOfWork.Value.Domain.GetAllDomainsForMenuAsync();
            return domains.ToDictionary(key => key.Id);
        }
        #endregion
    }
}
