/*
 * Keeps lazily filled, in-memory caches of the menu-tree objects (databases, glossaries, domains,
 * areas, terms and per-type objects) and builds tree folders from them. Each cache field starts
 * null and is filled by its sync or async getter on first use, then reused, so both getters share
 * one field. Lookups by id read these caches, and the get-or-add paths load a missing cache first
 * and then fetch a single missing object from the unit-of-work repositories through
 * GetObjectFromRepository. Area and term caches are indexed dictionaries, which are keyed by id
 * and also grouped by a second key, so objects can be listed per domain or per database.
 */
using Autofac.Features.OwnedInstances;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Lookups;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Collections;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.App.MenuTree.Controllers
{
    /// <summary>
    /// Manages data shared across the app.
    /// </summary>
    public partial class NavigationDataLayerController : INavigationDataLayerController
    {
        #region MenuObject

        public ObjectForMenuObject GetMenuObject(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            // Called only for its side effect, with the return value discarded, so that
            // allMenuObjects is populated before it is read below.
            GetMenuObjects(objectType);
            if (allMenuObjects.TryGetObjectValue(objectType, objectId, out var result))
                return result;

            // A missing id gives a new, empty ObjectForMenuObject rather than null, so callers
            // need no null check.
            return new ObjectForMenuObject();
        }

        public Dictionary<SharedObjectTypeEnum.ObjectType, HashSet<ObjectForMenuObject>> GetExistingMenuObjectsByDatabaseId(int databaseId)
        {
            // Reads only what is already cached and never loads. A null cache or an unknown
            // database id gives an empty dictionary, and a hit gives that database's objects
            // grouped by object type.
            if (allMenuObjects?.TryGetIndexed(databaseId, out var result) ?? false)
                return result;

            return new Dictionary<SharedObjectTypeEnum.ObjectType, HashSet<ObjectForMenuObject>>();
        }

        #endregion MenuObject

        #region MenuDatabase

        public Dictionary<int, DocumentationForMenuObject> GetDatabaseMenuObjects()
        {
            // The database list is fetched once, with glossary data left out, and kept in
            // allMenuDatabases. Later calls return the same dictionary. ToDictionary throws if two
            // rows share a DatabaseId.
            return allMenuDatabases ?? (allMenuDatabases = StaticData.UnitOfWork.Database.GetDataWithoutGlossaryForMenu().ToDictionary(x => x.DatabaseId));
        }

        public async Task<Dictionary<int, DocumentationForMenuObject>> GetDatabaseMenuObjectsAsync()
        {
            // Shares allMenuDatabases with the synchronous getter, so whichever runs first fills
            // the cache for both.
            return allMenuDatabases ?? (allMenuDatabases = await GetAllMenuDatabasesAsync());
        }

        #endregion

        #region MenuGlossary

        public Dictionary<int, DocumentationForMenuObject> GetGlossaryMenuObjects()
        {
            // Glossaries are keyed by DatabaseId, the same key used for databases, so a glossary
            // id and a database id are looked up the same way.
            return allMenuGlossaries ?? (allMenuGlossaries = StaticData.UnitOfWork.Glossary.GetDataForMenu().ToDictionary(x => x.DatabaseId));
        }

        public async Task<Dictionary<int, DocumentationForMenuObject>> GetGlossaryMenuObjectsAsync()
        {
            using Owned<IConcurrentUnitOfWork> unitOfWork = StaticData.ConcurrentUnitOfWorkFactory.Create();

            // The unit of work comes from the concurrent factory and is disposed when the method
            // returns. The query runs only when allMenuGlossaries is still null.
            return allMenuGlossaries ?? (allMenuGlossaries = (await unitOfWork.Value.Glossary.GetDataForMenuAsync()).ToDictionary(x => x.DatabaseId));
        }

        #endregion

        #region MenuDomains

        public Dictionary<int, DomainForMenuObject> GetDomainMenuObjects()
        {
            // Domains are keyed by their Id and cached on first call.
            return allMenuDomains ?? (allMenuDomains = StaticData.UnitOfWork.Domain.GetAllDomainsForMenu().ToDictionary(key => key.Id));
        }

        public async Task<Dictionary<int, DomainForMenuObject>> GetDomainMenuObjectsAsync()
        {
            return allMenuDomains ?? (allMenuDomains = await GetAllMenuDomainsAsync());
        }

        #endregion

        #region MenuAreas

        public IndexedDictionary<int, AreaForMenuObject, int> GetAreaMenuObjects()
        {
            // Areas are keyed by Id, with a secondary index on DomainId that GetAreasByDomainId
            // reads through TryGetIndexed.
            return allMenuAreas ?? (allMenuAreas = StaticData.UnitOfWork.Area.GetAllAreasForMenu().ToIndexedDictionary(key => key.Id, idx => idx.DomainId));
        }

        public async Task<IndexedDictionary<int, AreaForMenuObject, int>> GetAreaMenuObjectsAsync()
        {
            return allMenuAreas ?? (allMenuAreas = await GetMenuAreas());
        }

        #endregion MenuAreas

        #region MenuTerm

        public IndexedDictionary<int, TermForMenuObject, int> GetTermMenuObjects()
        {
            // Terms are keyed by Id, with a secondary index built from each term's DatabaseId.
            return allMenuTerms ?? (allMenuTerms = StaticData.UnitOfWork.Term.GetAllTermsForMenu().ToIndexedDictionary(key => key.Id, idx => idx.DatabaseId));
        }

        public async Task<IndexedDictionary<int, TermForMenuObject, int>> GetTermMenuObjectsAsync()
        {
            using Owned<IConcurrentUnitOfWork> unitOfWork = StaticData.ConcurrentUnitOfWorkFactory.Create();

            return allMenuTerms ?? (allMenuTerms = (await unitOfWork.Value.Term.GetAllTermsForMenuAsync()).ToIndexedDictionary(key => key.Id, idx => idx.DatabaseId));
        }

        public HashSet<TermForMenuObject> GetTermObjectsByGlossaryId(int glossaryId)
        {
            GetTermMenuObjects();
            // The glossary id is matched against the terms' DatabaseId index. For example, terms
            // 10 and 11 with DatabaseId 3 are returned for glossaryId 3. An id with no terms gives
            // an empty set.
            if (allMenuTerms.TryGetIndexed(glossaryId, out var result))
                return result;

            return new HashSet<TermForMenuObject>();
        }

        #endregion MenuTerm

        #region Repository

        private IBaseMenuObject GetObjectFromRepository(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            IBaseMenuObject result;
            // Loads one menu object straight from its repository, bypassing the caches. The
            // get-or-add methods below use it as their factory.
            switch (objectType)
            {
                case SharedObjectTypeEnum.ObjectType.Area:
                    result = StaticData.UnitOfWork.Area.GetAreaForMenu(objectId);
                    break;
                case SharedObjectTypeEnum.ObjectType.Domain:
                    result = StaticData.UnitOfWork.Domain.GetDomainForMenu(objectId);
                    break;
                case SharedObjectTypeEnum.ObjectType.Glossary:
                // Glossary and Database both go to the Database repository.
                case SharedObjectTypeEnum.ObjectType.Database:
                    result = StaticData.UnitOfWork.Database.GetDataByIdForMenu(objectId);
                    break;
                case SharedObjectTypeEnum.ObjectType.Term:
                    result = StaticData.UnitOfWork.Term.GetTermForMenu(objectId);
                    break;
                case SharedObjectTypeEnum.ObjectType.Lookup:
                    // A new LookupsService is built on each call from the shared unit of work and
                    // the two profiling services.
                    result = new LookupsService(StaticData.UnitOfWork, dataProfilingService, dataProfilingManagerService).GetLookupForMenuObject(objectId);
                    break;
                default:
                    // Types without an explicit case are routed by category: table-like,
                    // procedure-like, report-like, or linked source. Any other type throws
                    // NotImplementedException.
                    if (SharedObjectTypeEnum.IsTableLikeObject(objectType))
                        result = StaticData.UnitOfWork.Table.GetObjectByIdForMenu(objectId, objectType);
                    else if (SharedObjectTypeEnum.IsProcedureLikeObject(objectType))
                        result = StaticData.UnitOfWork.Procedure.GetObjectByIdForMenu(objectId, objectType);
                    else if (SharedObjectTypeEnum.IsReportLikeObject(objectType))
                        result = StaticData.UnitOfWork.Report.GetObjectByIdForMenu(objectId, objectType);
                    else if (objectType == SharedObjectTypeEnum.ObjectType.LinkedSource)
                        result = StaticData.UnitOfWork.LinkedSources.GeLinkedSourceForMenu(objectId);
                    else
                        throw new NotImplementedException($"The '{objectType}' type is not implemented " +
                                $"in the '{nameof(this.GetObjectFromRepository)}' method");
                    break;
            }

            return result;
        }

        #endregion Repository

        #region Methods

        /// <summary>
        /// Returns list with provided object's parent with it's all childs recursivelly
        /// </summary>
        public List<int> GetAreaWithAllChildsIds(int areaId)
        {
            // The requested area comes first, and each child's whole subtree is appended depth
            // first. For example, area 1 with children 2 and 3, where 2 has child 4, gives [1, 2,
            // 4, 3]. The recursion assumes ParentAreaId links form a tree. Every level rescans all
            // cached areas.
            List<int> areasWithChilds = new List<int> { areaId };
            foreach (var area in this.GetAreaMenuObjects().Values.Where(x => x.ParentAreaId == areaId))
            {
                areasWithChilds.AddRange(GetAreaWithAllChildsIds(area.Id));
            }

            return areasWithChilds;
        }

        public List<int> GetDomainWithAllChildsIds(int domainId)
        {
            // The result mixes id kinds: the domain id first, then the ids of every cached area
            // whose DomainId matches, nested areas included. For example, domain 5 with areas 7
            // and 8 gives [5, 7, 8].
            List<int> domainsWithChilds = new List<int> { domainId };
            IEnumerable<int> areaIds = this.GetAreaMenuObjects().Values.Where(x => x.DomainId == domainId).Select(x => x.Id);
            domainsWithChilds.AddRange(areaIds);

            return domainsWithChilds;
        }

        /// <summary>
        /// Updates provided area and all of it's child areas with new parameters
        /// </summary>
        public bool UpdateAreaAndAllItsChilds(int areaId, int newDomainId, int? newWorkflowStatusId = null)
        {
            // Both caches must already be loaded, because these lookups do not fill them. An
            // unknown area or an unknown target domain returns false with nothing changed.
            if (!this.allMenuAreas.TryGetValue(areaId, out var area) || !this.allMenuDomains.TryGetValue(newDomainId, out var newDomain))
                return false;

            // The mutation changes DomainId, the field the area index is grouped by, and it is
            // applied through the collection's UpdateIndex. The area's Type is copied from the new
            // domain. A null workflow status keeps each area's current one.
            this.allMenuAreas.UpdateIndex(area.Id, x =>
            {
                x.DomainId = newDomainId;
                x.Type = newDomain.Type;
                x.WorkflowStatusId = newWorkflowStatusId ?? x.WorkflowStatusId;
            });

            // Every child area found through ParentAreaId is moved to the same domain recursively,
            // so the whole subtree ends up under newDomainId.
            foreach (var area2 in this.GetAreaMenuObjects().Values.Where(x => x.ParentAreaId == areaId))
            {
                this.UpdateAreaAndAllItsChilds(area2.Id, newDomainId, newWorkflowStatusId);
            }
            return true;
        }

        public HashSet<AreaForMenuObject> GetAreasByDomainId(int domain)
        {
            // Reads the DomainId index without loading it. A null cache or a domain with no areas
            // gives an empty set.
            if (allMenuAreas?.TryGetIndexed(domain, out var result) ?? false)
                return result;

            return new HashSet<AreaForMenuObject>();
        }

        #endregion Methods

        #region AddObjects

        public void AddObjects(DBTreeNode containerNode, DBTree containerNodes, SharedObjectTypeEnum.ObjectType objectType, List<ObjectForMenuObject> objectsToAdd, bool showEmptyFolders = true)
        {
            // Under a database node, empty folders are always hidden, whatever the caller passed.
            if (containerNode != null && containerNode.ObjectType == SharedObjectTypeEnum.ObjectType.Database)
                showEmptyFolders = false;

            DBTreeNode objectFolder = DBTreeHelpers.PrepareObjectFolder(containerNode, containerNodes, objectType, false);

            // After ReloadData, the folder's Nodes are checked. An empty folder is dropped unless
            // showEmptyFolders is true.
            ReloadData(objectFolder, objectsToAdd);

            if (!showEmptyFolders && !objectFolder.Nodes.Any())
                return;

            containerNodes.Add(objectFolder);
            // The folder always goes into containerNodes. When containerNodes is not the
            // container's own Nodes collection, it is also attached to the container itself so
            // that it shows in both places. A null containerNode skips this step, as the check
            // above allows it to be null.
            if (containerNode != null && containerNode.Nodes != containerNodes)
                containerNode.Nodes.Add(objectFolder);
        }

        public void AddDocumentations(DBTreeNode containerNode, DBTree containerNodes, SharedObjectTypeEnum.ObjectType objectType, List<DocumentationForMenuObject> objectsToAdd, bool showEmptyFolders = false)
        {
            FolderDBTreeNode objectFolder;
            // Only Database and Glossary containers get a folder: Tables for a database and Terms
            // for a glossary. Any other type returns without adding anything.
            switch (objectType)
            {
                case SharedObjectTypeEnum.ObjectType.Database:
                    objectFolder = new FolderDBTreeNode(objectType, SharedObjectTypeEnum.ObjectType.Tables);
                    break;
                case SharedObjectTypeEnum.ObjectType.Glossary:
                    objectFolder = new FolderDBTreeNode(objectType, SharedObjectTypeEnum.ObjectType.Terms);
                    break;
                default:
                    return;
            }

            // Unlike AddObjects, containerNode is dereferenced without a null check further down,
            // so it must not be null when a folder is added.
            objectFolder.ParentNode = containerNode;

            ReloadData(objectFolder, objectsToAdd);

            if (!showEmptyFolders && !objectFolder.Nodes.Any())
                return;
            containerNodes.Add(objectFolder);

            if (containerNode.Nodes != containerNodes)
                containerNode.Nodes.Add(objectFolder);
        }

        public void AddTerms(DBTreeNode containerNode, DBTree containerNodes, GlossaryTermTypes termType, List<TermForMenuObject> objectsToAdd, bool showEmptyFolders = false)
        {
            // Builds one folder per glossary term type. It follows the same empty-folder rule and
            // the same double attachment as AddDocumentations.
            FolderDBTreeNode objectFolder = new FolderDBTreeNode(termType);
            objectFolder.ParentNode = containerNode;

            ReloadData(objectFolder, objectsToAdd);

            if (!showEmptyFolders && !objectFolder.Nodes.Any())
                return;

            containerNodes.Add(objectFolder);
            if (containerNode.Nodes != containerNodes)
                containerNode.Nodes.Add(objectFolder);
        }

        #endregion AddObjects

        #region Check, Get or Add

        public bool CheckIfObjectExistsInDataLayer(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            // Only checks the caches and never loads them, so a cache that has not been loaded yet
            // reports false even for an object that exists in the store.
            switch (objectType)
            {
                case SharedObjectTypeEnum.ObjectType.Area:
                    return allMenuAreas?.ContainsKey(objectId) ?? false;
                case SharedObjectTypeEnum.ObjectType.Domain:
                    return allMenuDomains?.ContainsKey(objectId) ?? false;
                case SharedObjectTypeEnum.ObjectType.Glossary:
                    return allMenuGlossaries?.ContainsKey(objectId) ?? false;
                case SharedObjectTypeEnum.ObjectType.Database:
                    return allMenuDatabases?.ContainsKey(objectId) ?? false;
                case SharedObjectTypeEnum.ObjectType.Term:
                    return allMenuTerms?.ContainsKey(objectId) ?? false;
                default:
                    // Other types need both an entry for the type in allMenuObjects and the id
                    // inside it. The is-true checks turn a null at either level into false.
                    return allMenuObjects?.ContainsKey(objectType) is true &&
                        allMenuObjects[objectType]?.ContainsKey(objectId) is true;
            }
        }

        public IBaseMenuObject GetOrAddObjectToDataLayer(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            IBaseMenuObject result;
            // Dispatches on object type to the matching get-or-add helper. Each helper loads its
            // whole cache if it is absent and then fetches a single missing id from the
            // repository.
            switch (objectType)
            {
                case SharedObjectTypeEnum.ObjectType.Area:
                    result = GetOrAddAreaForMenuContainer(objectId, objectType);
                    break;
                case SharedObjectTypeEnum.ObjectType.Domain:
                    result = GetOrAddDomainForMenuContainer(objectId, objectType);
                    break;
                case SharedObjectTypeEnum.ObjectType.Glossary:
                    result = GetOrAddGlossaryForMenuContainer(objectId, objectType);
                    break;
                case SharedObjectTypeEnum.ObjectType.Database:
                    result = GetOrAddDatabaseForMenuContainer(objectId, objectType);
                    break;
                case SharedObjectTypeEnum.ObjectType.Term:
                    result = GetOrAddTermForMenuObject(objectId, objectType);
                    break;
                default:
                    result = GetOrAddObjectForMenuObject(objectId, objectType);
                    break;
            }

            return result;
        }
        #region Areas

        private IBaseMenuObject GetOrAddAreaForMenuContainer(int objectId, SharedObjectTypeEnum.ObjectType areaType)
        {
            // ReloadData fills the cache first, so GetOrAdd normally finds loaded data, and the
            // repository is used only for ids still missing.
            if (this.allMenuAreas is null)
                ReloadData(areaType);
            // The repository result is cast with as, so a result of another type is stored and
            // returned as null.
            return allMenuAreas.GetOrAdd(objectId, x => GetObjectFromRepository(objectId, areaType) as AreaForMenuObject);
        }

        #endregion Areas

        #region Domains

        private IBaseMenuObject GetOrAddDomainForMenuContainer(int objectId, SharedObjectTypeEnum.ObjectType domainType)
        {
            if (this.allMenuDomains is null)
                ReloadData(domainType);
            // Domains, databases and glossaries use the dictionary's AddOrGet, while the indexed
            // area and term collections use GetOrAdd.
            return allMenuDomains.AddOrGet(objectId, x => GetObjectFromRepository(objectId, domainType) as DomainForMenuObject);
        }

        #endregion Domains

        #region Databases

        private IBaseMenuObject GetOrAddDatabaseForMenuContainer(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            if (this.allMenuDatabases is null)
                ReloadData(objectType);
            return allMenuDatabases.AddOrGet(objectId, x => GetObjectFromRepository(objectId, objectType) as DocumentationForMenuObject);
        }

        #endregion Databases

        #region Glossaries

        private IBaseMenuObject GetOrAddGlossaryForMenuContainer(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            if (this.allMenuGlossaries is null)
                ReloadData(objectType);
            // The factory goes through GetObjectFromRepository, which loads glossaries from the
            // Database repository.
            return allMenuGlossaries.AddOrGet(objectId, x => GetObjectFromRepository(objectId, objectType) as DocumentationForMenuObject);
        }

        #endregion

        #region Terms

        private IBaseMenuObject GetOrAddTermForMenuObject(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            if (this.allMenuTerms is null)
                ReloadData(objectType);
            // A fetched term is added under its Id, inside the indexed term collection.
            return allMenuTerms.GetOrAdd(objectId, x => GetObjectFromRepository(objectId, objectType) as TermForMenuObject);
        }

        #endregion Terms

        #region Objects

        /// <summary>
        /// Returns instance from dictionary data. If id isn't present, adds one and returns it.
        /// </summary>
        private IBaseMenuObject GetOrAddObjectForMenuObject(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            // The reload runs when the whole cache is null or when it has no entry for this object
            // type, so each type is loaded on its first request.
            if (allMenuObjects is null ||
                !allMenuObjects.TryGetValue(objectType, out _))
            {
                ReloadData(objectType);
                allMenuObjects.TryGetValue(objectType, out _);
            }

            // The factory receives the id from GetOrAddObject and loads it from the repository. A
            // result that is not an ObjectForMenuObject becomes null.
            return allMenuObjects.GetOrAddObject(objectType, objectId, x => GetObjectFromRepository(x, objectType) as ObjectForMenuObject);
        }

        #endregion Objects
        #endregion


    }
}
