/*
 * Keeps the navigation tree's in-memory menu caches in step with the repository and turns cached
 * menu objects into tree nodes. ReloadDatabase, ReloadData(objectType), RefreshObjectInDataLayer
 * and ReloadObjectInDataLayer all rebuild or update the shared dictionaries allMenuDatabases,
 * allMenuObjects, allMenuGlossaries, allMenuDomains, allMenuAreas and allMenuTerms from
 * StaticData.UnitOfWork. The ReloadData overloads that take a folder node read those caches to
 * resolve each object's parent database or glossary, then add name-sorted child nodes.
 * ReloadDomainAreaFlatData builds a flat list from a map of object type to ids: glossary content
 * first, then databases, then the remaining folders in the order given by GetTreeFoldersInOrder,
 * each group preceded by a separator.
 */
using Brivitro.App.MenuTree.Models;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Shared.Enums;
using System;
using Brivitro.App.Licences;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.App.Classes;
using Brivitro.App.MenuTree.Collections;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Lookups;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.Helpers.Enums;
using Brivitro.Helpers.Extensions;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Model.Data.Areas;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.MenuTree.Controllers
{
    public partial class NavigationDataLayerController : INavigationDataLayerController
    {
        #region Methods

        /// <summary>
        /// Returns true when the repository still has the database and its child objects were
        /// loaded again, and false when it does not, in which case the database stays out of the
        /// caches.
        /// </summary>
        public bool ReloadDatabase(int databaseId)
        {
            // The old entries go first; allMenuDatabases is a Dictionary, and its Add throws if
            // the id is still present.
            RemoveDatabaseFromDataLayer(databaseId);

            DocumentationForMenuObject database = StaticData.UnitOfWork.Database.GetDataByIdForMenu(databaseId);

            if (database != null)
            {
                allMenuDatabases.Add(databaseId, database);

                foreach (var table in StaticData.UnitOfWork.Table.GetByDatabaseForMenu(databaseId, null))
                {
                    // The factory ignores its argument and returns the object just read, so the
                    // cache entry is keyed by the object's own type and id.
                    allMenuObjects.GetOrAddObject(table.ObjectTypeEnum, table.Id, idx => table);
                }

                foreach (var procedure in StaticData.UnitOfWork.Procedure.GetObjectsByDatabaseForMenu(databaseId, null))
                {
                    allMenuObjects.GetOrAddObject(procedure.ObjectTypeEnum, procedure.Id, idx => procedure);
                }

                foreach (var report in StaticData.UnitOfWork.Report.GetByDatabaseForMenu(databaseId, null))
                {
                    allMenuObjects.GetOrAddObject(report.ObjectTypeEnum, report.Id, idx => report);
                }

                // Lookups are loaded through the service with the data profiling services instead of the unit of
                // work's lookup repository used by ReloadData.
                LookupsService lookupService = new LookupsService(StaticData.UnitOfWork, dataProfilingService, dataProfilingManagerService);

                // Lookups are filed under the Lookup type directly, not under an ObjectTypeEnum
                // taken from each object.
                foreach (var lookup in lookupService.GetLookupsByDatabaseForMenu(databaseId))
                {
                    allMenuObjects.GetOrAddObject(SharedObjectTypeEnum.ObjectType.Lookup, lookup.Id, idx => lookup);
                }

                foreach(var linkedSourceObjectForMenuObject in StaticData.UnitOfWork.LinkedSources.GetLinkedSourcesForMenuByDatabase(databaseId))
                {
                    allMenuObjects.GetOrAddObject(SharedObjectTypeEnum.ObjectType.LinkedSource, linkedSourceObjectForMenuObject.Id, idx => linkedSourceObjectForMenuObject);
                }

                return true;
            }

            return false;
        }

        public void ReloadEntryTypes()
        {
            // Replaces the whole dictionary; ToDictionary throws if two term types share a
            // TermTypeId.
            allGlossaryEntryTypes = StaticData.UnitOfWork.GlossaryTermTypes.GetAll().ToDictionary(x => x.TermTypeId);
        }

        /// <summary>
        /// Each case swaps in a fresh cache for one type or family of types; a type that matches no
        /// case leaves every cache unchanged.
        /// </summary>
        public void ReloadData(SharedObjectTypeEnum.ObjectType objectType)
        {
            switch (objectType)
            {
                case SharedObjectTypeEnum.ObjectType.Database:
                    allMenuDatabases = StaticData.UnitOfWork.Database.GetDataWithoutGlossaryForMenu().ToDictionary(x => x.DatabaseId);
                    break;
                case SharedObjectTypeEnum.ObjectType.Glossary:
                    allMenuGlossaries = StaticData.UnitOfWork.Glossary.GetDataForMenu().ToDictionary(x => x.DatabaseId);
                    break;
                case SharedObjectTypeEnum.ObjectType.Domain:
                    allMenuDomains = StaticData.UnitOfWork.Domain.GetAllDomainsForMenu().ToDictionary(key => key.Id);
                    // Areas are rebuilt along with domains, keyed by area Id and indexed by
                    // DomainId.
                    allMenuAreas = StaticData.UnitOfWork.Area.GetAllAreasForMenu().ToIndexedDictionary(key => key.Id, idx => idx.DomainId);
                    break;
                case SharedObjectTypeEnum.ObjectType.Area:
                    allMenuAreas = StaticData.UnitOfWork.Area.GetAllAreasForMenu().ToIndexedDictionary(key => key.Id, idx => idx.DomainId);
                    break;
                case SharedObjectTypeEnum.ObjectType.Lookup:
                    // The object cache is created on first use, so a type can be reloaded before
                    // any full load has run.
                    if (allMenuObjects == null)
                    {
                        allMenuObjects = new IndexedDictionaryForDictionary<SharedObjectTypeEnum.ObjectType, ObjectForMenuObject>();
                    }
                    allMenuObjects.Remove(objectType);
                    // Without the lookup license an empty dictionary is stored, so the Lookup key
                    // exists but holds no objects.
                    allMenuObjects.Add(objectType, LookupsHelper.HasLicense ? StaticData.UnitOfWork.Lookups.GetObjectsForMenu().ToDictionary(key => key.Id) : new Dictionary<int, ObjectForMenuObject>());
                    break;
                // Cases are tested top to bottom, so the constant Lookup case above takes Lookup
                // even if one of these type predicates also accepts it.
                case SharedObjectTypeEnum.ObjectType t when SharedObjectTypeEnum.IsTableLikeObject(t):
                    if (allMenuObjects == null)
                    {
                        allMenuObjects = new IndexedDictionaryForDictionary<SharedObjectTypeEnum.ObjectType, ObjectForMenuObject>();
                    }
                    // Remove followed by Add replaces the entire set for this type; objects
                    // deleted in the repository disappear from the cache.
                    allMenuObjects.Remove(objectType);
                    allMenuObjects.Add(objectType, StaticData.UnitOfWork.Table.GetObjectsByTypeForMenu(t).ToDictionary(key => key.Id));
                    break;
                case SharedObjectTypeEnum.ObjectType t when SharedObjectTypeEnum.IsProcedureLikeObject(t):
                    if (allMenuObjects == null)
                    {
                        allMenuObjects = new IndexedDictionaryForDictionary<SharedObjectTypeEnum.ObjectType, ObjectForMenuObject>();
                    }
                    allMenuObjects.Remove(objectType);
                    allMenuObjects.Add(objectType, StaticData.UnitOfWork.Procedure.GetObjectsByTypeForMenu(t).ToDictionary(key => key.Id));
                    break;
                case SharedObjectTypeEnum.ObjectType t when SharedObjectTypeEnum.IsReportLikeObject(t):
                    if (allMenuObjects == null)
                    {
                        allMenuObjects = new IndexedDictionaryForDictionary<SharedObjectTypeEnum.ObjectType, ObjectForMenuObject>();
                    }
                    allMenuObjects.Remove(objectType);
                    allMenuObjects.Add(objectType, StaticData.UnitOfWork.Report.GetObjectsByTypeForMenu(t).ToDictionary(key => key.Id));

                    break;
                case SharedObjectTypeEnum.ObjectType.LinkedSource:
                    if (allMenuObjects == null)
                    {
                        allMenuObjects = new IndexedDictionaryForDictionary<SharedObjectTypeEnum.ObjectType, ObjectForMenuObject>();
                    }
                    allMenuObjects.Remove(objectType);
                    // The explicit cast makes the value type match the ObjectForMenuObject
                    // dictionaries held in allMenuObjects.
                    allMenuObjects.Add(objectType, StaticData.UnitOfWork.LinkedSources.GetAllLinkedSourcesForMenu().ToDictionary(key => key.Id, value => (ObjectForMenuObject)value));
                    break;
                case SharedObjectTypeEnum.ObjectType.Term:
                    // Terms are keyed by Id and indexed by DatabaseId, the id of their glossary.
                    allMenuTerms = StaticData.UnitOfWork.Term.GetAllTermsForMenu().ToIndexedDictionary(key => key.Id, idx => idx.DatabaseId);
                    break;
            }

        }

        public void RefreshObjectInDataLayer(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            // When the repository no longer returns the object, the method exits and leaves the
            // cached copy as it was.
            IBaseMenuObject reloadedObject = GetObjectFromRepository(objectId, objectType);
            if (reloadedObject == null)
            {
                return;
            }

            // The cached object is fetched or created first; if it cannot be reloaded in place,
            // the `as` cast yields null and the method throws.
            IReloadableObject currentData = GetOrAddObjectToDataLayer(objectId, objectType) as IReloadableObject;
            if (currentData == null)
            {
                throw new Exception($"Object with type {objectType} and id {objectId} " +
                                    $"does not implement {nameof(IReloadableObject)} interface");
            }
            // The cached instance takes the new values through Reload and stays in the cache as
            // the same object.
            currentData.Reload(reloadedObject);

            // after database has been reloaded, title of the database could have been changed
            // in this case we need to update this title everywhere it is used

            switch (objectType)
            {
                case SharedObjectTypeEnum.ObjectType.Database:
                    // Every object type is checked for objects indexed under this database id.
                    // HashSet has no ForEach, so each set is copied with ToList first.
                    foreach (var allMenuObjectsByType in allMenuObjects.Keys)
                    {
                        if (allMenuObjects.TryGetIndexedByType(objectId, allMenuObjectsByType, out HashSet<ObjectForMenuObject> node))
                        {
                            node.ToList().ForEach(x => { x.DatabaseTitle = reloadedObject.Title; });
                        }
                    }
                    break;
                case SharedObjectTypeEnum.ObjectType.Glossary:
                    // A glossary's title is copied into the DatabaseTitle of its terms.
                    GetTermObjectsByGlossaryId(objectId).ForEach(x => { x.DatabaseTitle = reloadedObject.Title; });
                    break;
                case SharedObjectTypeEnum.ObjectType.Domain:
                    GetAreasByDomainId(objectId).ForEach(x => { x.DomainTitle = reloadedObject.Title; });
                    break;
            }
        }

        public void ReloadObjectInDataLayer(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            // Unlike RefreshObjectInDataLayer, this drops the cached instance and builds a new
            // one, so earlier references to it no longer match the cache.
            DeleteObjectFromMenuDataLayer(objectId, objectType);
            GetOrAddObjectToDataLayer(objectId, objectType);
        }

        // make sure that the menu object data view is sorted correctly
        public void ReloadData(DBTreeNode folderNode, IEnumerable<ObjectForMenuObject> dataView)
        {
            // A null data view leaves folderNode with the nodes it already has.
            if (dataView == null) { return; }

            var dbTreeNodeEnumerable = dataView
                .Select(dbObject =>
                {
                    // GetValueOrDefault gives null when the object's database is not cached, and
                    // the node is then built without documentation.
                    DocumentationForMenuObject documentationForMenuObject = GetDatabaseMenuObjects().GetValueOrDefault(dbObject.DatabaseId);
                    if (dbObject.ObjectTypeEnum == SharedObjectTypeEnum.ObjectType.LinkedSource)
                    {
                        // The type enum picks the node kind; if the object is not a
                        // LinkedSourceObjectForMenuObject, the `as` cast passes null to the node.
                        var linkedSource = dbObject as LinkedSourceObjectForMenuObject;
                        return new LinkedSourceDBTreeNode(linkedSource, documentationForMenuObject);
                    }

                    return new MenuObjectDBTreeNode(dbObject, documentationForMenuObject);
                })
                .OrderBy(x => x.Name);

            foreach (var dbTreeNode in dbTreeNodeEnumerable)
            {
                // ParentNode is set before the node joins the folder's collection.
                dbTreeNode.ParentNode = folderNode;
                folderNode.Nodes.Add(dbTreeNode);
            }
        }

        public void ReloadData(DBTreeNode folderNode, IEnumerable<DocumentationForMenuObject> dataView)
        {
            if (dataView == null) return;
            foreach (var dbTreeNode in dataView
                .Select(dbObject => new DocumentationDBTreeNode(dbObject))
                .OrderBy(x => x.Name))
            {
                // These nodes are added without setting ParentNode.
                folderNode.Nodes.Add(dbTreeNode);
            }
        }

        public void ReloadData(DBTreeNode folderNode, IEnumerable<TermForMenuObject> dataView)
        {
            if (dataView == null) return;
            foreach (var dbTreeNode in dataView
                .Select(dbObject =>
                {
                    // Terms look up their glossary by DatabaseId in the glossary cache; a missing
                    // glossary gives null.
                    DocumentationForMenuObject documentationForMenuObject = GetGlossaryMenuObjects().GetValueOrDefault(dbObject.DatabaseId);
                    return new TermDBTreeNode(dbObject, documentationForMenuObject);
                })
                .OrderBy(x => x.Name))
            {
                dbTreeNode.ParentNode = folderNode;
                folderNode.Nodes.Add(dbTreeNode);
            }
        }

        /// <summary>
        /// objectsDictionary maps each object type to the ids to show. Types missing from it, or
        /// ids missing from the caches, add nothing.
        /// </summary>
        public void ReloadDomainAreaFlatData(DBTreeNode containerNode, DBTree containerNodes, Dictionary<SharedObjectTypeEnum.ObjectType, HashSet<int>> objectsDictionary)
        {
            var objectTypeOrder = SharedObjectTypeEnum.GetTreeFoldersInOrder();
            var licenseResult = true;
            // containerNodes is cleared, but containerNode.Nodes is not, unless both are the same
            // collection.
            containerNodes.Clear();
            var glossarySeparatorAdded = false;
            var dataSeparatorAdded = false;

            // Without the GlossaryDataCatalog functionality, glossary and term ids are ignored
            // altogether.
            if (Functionalities.HasFunctionality(FunctionalityEnum.Functionality.GlossaryDataCatalog))
            {
                if (objectsDictionary.ContainsKey(SharedObjectTypeEnum.ObjectType.Glossary))
                {
                    var separator = SeparatorDBTreeNode.CreateGlossaryContentSeparator();
                    containerNodes.Add(separator);
                    // When containerNode.Nodes is the same collection as containerNodes, the
                    // separator is added only once; otherwise it goes into both.
                    if (containerNode.Nodes != containerNodes)
                    {
                        containerNode.Nodes.Add(separator);
                    }
                    glossarySeparatorAdded |= true;
                    var glossaryMenuObjectsIds = objectsDictionary[SharedObjectTypeEnum.ObjectType.Glossary];
                    var glossariesMenuObjects = GetGlossaryMenuObjects();
                    // Ids with no cached glossary are skipped instead of producing null entries.
                    var glossaryMenuObjects = glossaryMenuObjectsIds.Where(x => glossariesMenuObjects.ContainsKey(x)).Select(x => glossariesMenuObjects.GetValueOrDefault(x)).ToList();
                    AddDocumentations(containerNode, containerNodes, SharedObjectTypeEnum.ObjectType.Glossary, glossaryMenuObjects, false);
                }

                if (objectsDictionary.ContainsKey(SharedObjectTypeEnum.ObjectType.Term))
                {
                    // Terms share the glossary separator; with only a Term key present, one
                    // glossary separator is still placed before the terms.
                    if (!glossarySeparatorAdded)
                    {
                        var separator = SeparatorDBTreeNode.CreateGlossaryContentSeparator();
                        containerNodes.Add(separator);
                        if (containerNode.Nodes != containerNodes)
                        {
                            containerNode.Nodes.Add(separator);
                        }
                    }
                    var termMenuObjectsId = objectsDictionary[SharedObjectTypeEnum.ObjectType.Term];
                    var termMenuObjects = GetTermMenuObjects().GetValues(termMenuObjectsId.ToList()).ToList();
                    AddTermsToContainer(containerNode, containerNodes, termMenuObjects);
                }
            }

            // The data separator is added whenever a Database key is present, even if none of its
            // ids is cached.
            if (objectsDictionary.ContainsKey(SharedObjectTypeEnum.ObjectType.Database))
            {
                DBTreeNode separator = SeparatorDBTreeNode.CreateDataContentSeparator();
                containerNodes.Add(separator);
                if (containerNode.Nodes != containerNodes)
                {
                    containerNode.Nodes.Add(separator);
                }
                dataSeparatorAdded = true;
                var databaseMenuObjectsIds = objectsDictionary[SharedObjectTypeEnum.ObjectType.Database];
                var databaseObjects = GetDatabaseMenuObjects();
                var databaseMenuObjects = databaseMenuObjectsIds.Where(x => databaseObjects.ContainsKey(x)).Select(x => databaseObjects.GetValueOrDefault(x)).ToList();
                AddDocumentations(containerNode, containerNodes, SharedObjectTypeEnum.ObjectType.Database, databaseMenuObjects, false);
            }

            foreach (var folder in objectTypeOrder)
            {
                if (objectsDictionary.ContainsKey(folder))
                {
                    bool canCreateObject;
                    // The Lookup folder is left out entirely without the lookup license.
                    if (folder == SharedObjectTypeEnum.ObjectType.Lookup && !LookupsHelper.HasLicense)
                    {
                        canCreateObject = false;
                    }
                    else
                    {
                        canCreateObject = true;

                        // A type supported only on the ExternalLinks database class is shown only
                        // with AgentDatabaseConnector. For example, classes {ExternalLinks}
                        // without that functionality are skipped, {ExternalLinks, another class}
                        // are shown, and null classes count as supported.
                        if (ObjectTypeHelper.GetSupport(folder).DatabaseClasses?.Contains(SharedDatabaseClassEnum.DatabaseClass.ExternalLinks) == true)
                        {
                            if (ObjectTypeHelper.GetSupport(folder).DatabaseClasses?.Count == 1 && !StaticData.License.HasFunctionality(FunctionalityEnum.Functionality.AgentDatabaseConnector))
                            {
                                canCreateObject = false;
                            }
                        }
                    }

                    if (canCreateObject)
                    {
                        var menuObjectsIds = objectsDictionary[folder];
                        var objectsByType = GetMenuObjects(folder);
                        var dataViewList = menuObjectsIds.Where(x => objectsByType.ContainsKey(x)).Select(x => objectsByType.GetValueOrDefault(x)).ToList();

                        // A data separator is placed before the first folder that has cached
                        // objects, if databases did not already add one.
                        if (dataViewList.Any() && !dataSeparatorAdded)
                        {
                            var separator = SeparatorDBTreeNode.CreateDataContentSeparator();
                            containerNodes.Add(separator);
                            if (containerNode.Nodes != containerNodes)
                            {
                                containerNode.Nodes.Add(separator);
                            }
                            // licenseResult is never reassigned from true, so this marks the
                            // separator as added and later folders skip it.
                            dataSeparatorAdded |= licenseResult;
                        }

                        AddObjects(containerNode, containerNodes, folder, dataViewList, false );
                    }
                }
            }
        }
        #endregion
    }
}
