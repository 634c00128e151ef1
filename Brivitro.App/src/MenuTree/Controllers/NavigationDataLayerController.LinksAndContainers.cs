/*
 * Keeps the navigation menu's in-memory caches in step with the stored data: domains, areas,
 * documentations, glossaries, terms, other menu objects and the links that hang off domains and
 * areas. Add methods place single objects into a cache, loading that cache first through
 * ReloadData when it is still null. Delete methods drop an object and, for domains and areas, the
 * dependent areas and their link sets. Reload methods evict a container's cached entries, fetch
 * them again from StaticData.UnitOfWork and put them back. A null cache field means "not loaded",
 * and most paths test for it before touching the cache.
 */
using Brivitro.App.Classes;
using Brivitro.App.Forms;
using Brivitro.App.MenuTree.Collections;
using Brivitro.App.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Domain;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Model.Data.Interfaces;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Brivitro.Model.Data.Progress;

namespace Brivitro.App.MenuTree.Controllers
{
    public partial class NavigationDataLayerController : INavigationDataLayerController
    {
        /// <summary>
        /// Records a link in the cache of its parent. The parent type picks the cache: Domain uses
        /// allMenuDomainLinks and Area uses allMenuAreaLinks; any other type throws
        /// ArgumentException. For example, an Area link with ParentId 12 lands in allMenuAreaLinks
        /// under key 12.
        /// </summary>
        public void AddNewLink(LinkedObject linkedObject)
        {
            Dictionary<int, HashSet<LinkedObject>> typeDictionary = linkedObject?.ParentObjectTypeEnum switch
            {
                SharedObjectTypeEnum.ObjectType.Domain => allMenuDomainLinks,
                SharedObjectTypeEnum.ObjectType.Area => allMenuAreaLinks,
                _ => throw new ArgumentException($"The type '{linkedObject.ParentObjectType}' is not supported for linking objects."),
            };

            // A null cache is replaced by a new dictionary in the local variable only, so the
            // entry added below is not kept in either field.
            if (typeDictionary == null)
                typeDictionary = new Dictionary<int, HashSet<LinkedObject>>();

            // When the parent has no cached set yet, the parent's full link set is loaded from the
            // store and cached instead of the single link being added.
            if (typeDictionary.TryGetValue(linkedObject.ParentId, out HashSet<LinkedObject> objectLinks) == false)
            {
                objectLinks = linkedObject?.ParentObjectTypeEnum switch
                {
                    SharedObjectTypeEnum.ObjectType.Domain => StaticData.UnitOfWork.DomainLinks.GetLinkedObjectsByDomainId(linkedObject.ParentId).ToHashSet(),
                    SharedObjectTypeEnum.ObjectType.Area => StaticData.UnitOfWork.AreaLinks.GetLinkedObjectsByAreaId(linkedObject.ParentId).ToHashSet(),
                    _ => throw new ArgumentException($"The type '{linkedObject.ParentObjectType}' is not supported for linking objects."),
                };

                typeDictionary?.Add(linkedObject.ParentId, objectLinks);
            }
            else
            {
                // Returns early if the set already holds an equal link.
                if (objectLinks.Contains(linkedObject))
                    return;

                objectLinks.Add(linkedObject);
            }
        }

        /// <summary>
        /// Returns the cached domain for this id, loading the domain cache first when it is null; a
        /// null argument returns null.
        /// </summary>
        public IBaseMenuObject AddDomainForMenuContainer(DomainForMenuObject domainForMenuObject)
        {
            if (domainForMenuObject == null)
                return null;
            if (allMenuDomains == null)
                ReloadData(SharedObjectTypeEnum.ObjectType.Domain);

            return allMenuDomains.AddOrGet(domainForMenuObject.Id, _ => domainForMenuObject);
        }

        /// <summary>
        /// Same pattern as the domain method, keyed by area Id, but it calls GetOrAdd on the area
        /// cache rather than AddOrGet.
        /// </summary>
        public IBaseMenuObject AddAreaForMenuContainer(AreaForMenuObject areaForMenuObject)
        {
            if (areaForMenuObject == null)
                return null;
            if (allMenuAreas == null)
                ReloadData(SharedObjectTypeEnum.ObjectType.Area);

            return allMenuAreas.GetOrAdd(areaForMenuObject.Id, _ => areaForMenuObject);
        }

        /// <summary>
        /// Documentation entries are keyed by DatabaseId, not by Id. The object's own type is
        /// passed to ReloadData when the cache is still null.
        /// </summary>
        public IBaseMenuObject AddDocumentationForMenuContainer(DocumentationForMenuObject documentationForMenuObject)
        {
            if (documentationForMenuObject == null)
                return null;
            var id = documentationForMenuObject.DatabaseId;
            var type = documentationForMenuObject.ObjectTypeEnum;

            if (allMenuDatabases == null)
                ReloadData(type);

            return allMenuDatabases.AddOrGet(id, _ => documentationForMenuObject);
        }

        /// <summary>
        /// Mirrors the documentation method, but stores the object in the glossary cache, still
        /// keyed by DatabaseId.
        /// </summary>
        public IBaseMenuObject AddGlossaryForMenuContainer(DocumentationForMenuObject documentationForMenuObject)
        {
            if (documentationForMenuObject == null)
                return null;
            var id = documentationForMenuObject.DatabaseId;
            var type = documentationForMenuObject.ObjectTypeEnum;

            if (allMenuGlossaries == null)
                ReloadData(type);

            return allMenuGlossaries.AddOrGet(id, _ => documentationForMenuObject);
        }

        /// <summary>
        /// Removes a link from its parent's cached set. Only Domain and Area parents are accepted,
        /// as in AddNewLink. A cache or parent set that was never loaded makes this a no-op.
        /// </summary>
        public void DeleteLink(LinkedObject linkedObject)
        {
            Dictionary<int, HashSet<LinkedObject>> typeDictionary = linkedObject?.ParentObjectTypeEnum switch
            {
                SharedObjectTypeEnum.ObjectType.Domain => allMenuDomainLinks,
                SharedObjectTypeEnum.ObjectType.Area => allMenuAreaLinks,
                _ => throw new ArgumentException($"The type '{linkedObject.ParentObjectType}' is not supported for linking objects."),
            };

            if (typeDictionary != null && typeDictionary.TryGetValue(linkedObject.ParentId, out HashSet<LinkedObject> objectLinks))
                objectLinks.Remove(linkedObject);
        }

        /// <summary>
        /// Routes a deletion to the handler for its type. Every type without its own case goes to
        /// allMenuObjects.
        /// </summary>
        public void DeleteObjectFromMenuDataLayer(int objectId, ObjectType objectType)
        {
            switch (objectType)
            {
                case SharedObjectTypeEnum.ObjectType.Area:
                    DeleteAreaFromDataLayer(objectId);
                    break;
                case SharedObjectTypeEnum.ObjectType.Domain:
                    DeleteDomainFromDataLayer(objectId);
                    break;
                case ObjectType.Glossary:
                    RemoveGlossaryFromDataLayer(objectId);
                    break;
                case ObjectType.Database:
                    RemoveDatabaseFromDataLayer(objectId);
                    break;
                case ObjectType.Term:
                    RemoveTermFromDataLayer(objectId);
                    break;
                default:
                    DeleteRegularObjectFromDataLayer(objectId, objectType);
                    break;
            }
        }

        /// <summary>
        /// A term is not removed on its own. Instead the whole term list of its glossary (the
        /// term's DatabaseId) is reloaded. If the term cache is null or lacks the id, nothing
        /// happens.
        /// </summary>
        private void RemoveTermFromDataLayer(int objectId)
        {
            TermForMenuObject termObject = null;
            if ((allMenuTerms?.TryGetValue(objectId, out termObject) ?? false) == false)
                return;

            ReloadGlossaryTerms(termObject.DatabaseId);
        }

        private void RemoveDatabaseFromDataLayer(int objectId)
        {
            // The cache is indexed by database id. Each object type found under that id is removed
            // through the index before the database entry itself goes.
            if (allMenuObjects.TryGetIndexed(objectId, out Dictionary<ObjectType, HashSet<ObjectForMenuObject>> objectsByTypeInObject))
            {
                foreach (var objectType in objectsByTypeInObject.Keys)
                {
                    allMenuObjects.RemoveByIndex(objectId, objectType);
                }
            }

            allMenuDatabases?.Remove(objectId);
        }

        private void RemoveGlossaryFromDataLayer(int objectId)
        {
            // ToList fixes the term ids before any are removed, so the removals do not run while
            // the term query is still being enumerated.
            GetTermObjectsByGlossaryId(objectId)
                .Select(x => x.Id)
                .ToList()
                .ForEach(x => allMenuTerms.Remove(x));

            allMenuGlossaries?.Remove(objectId);
        }

        /// <summary>
        /// Removes the domain and its link set, then every cached area whose DomainId matches, with
        /// each area's links.
        /// </summary>
        private void DeleteDomainFromDataLayer(int objectId)
        {
            allMenuDomains?.Remove(objectId);
            allMenuDomainLinks?.Remove(objectId);

            // The null-conditional chain gives null only when the area cache is null, and the
            // method then returns.
            List<int> areaIds = allMenuAreas?.Values?.Where(x => x.DomainId == objectId)?.Select(x => x.Id)?.ToList();
            
            if (areaIds == null)
                return;

            areaIds.ForEach(x => 
            { 
                allMenuAreas?.Remove(x);
                allMenuAreaLinks?.Remove(x);
            });
        }

        /// <summary>
        /// Removes the area and its links, then only its direct children (ParentAreaId equal to the
        /// id). Deeper descendants are not visited here.
        /// </summary>
        private void DeleteAreaFromDataLayer(int objectId)
        {
            allMenuAreas?.Remove(objectId);
            allMenuAreaLinks?.Remove(objectId);

            List<int> areaIds = allMenuAreas?.Values?.Where(x => x.ParentAreaId == objectId)?.Select(x => x.Id)?.ToList();

            if (areaIds == null)
                return;

            areaIds.ForEach(x =>
            {
                allMenuAreas?.Remove(x);
                allMenuAreaLinks?.Remove(x);
            });
        }

        private void DeleteRegularObjectFromDataLayer(int objectId, ObjectType objectType)
        {
            if (allMenuObjects == null)
                return;

            allMenuObjects.RemoveObject(objectType, objectId);
        }

        /// <summary>
        /// Only container nodes are reloaded. Non-container nodes and container types without a
        /// reload method return true. The wait form, when requested, is shown before the reload and
        /// hidden after it, so the result is captured first.
        /// </summary>
        public bool ReloadDataInNode(DBTreeNode dbTreeNode, bool showWaitForm)
        {
            // Reload data when it is refresh of the container
            if (dbTreeNode.IsContainer)
            {
                if (showWaitForm)
                    CommonFunctionsDatabase.SetWaitFormVisibility(BrivitroDesktop.SplashScreenManager, true);

                var result = dbTreeNode.ObjectType switch
                {
                    ObjectType.Glossary => ReloadGlossary(dbTreeNode.Id),
                    ObjectType.Database => ReloadDatabase(dbTreeNode.Id),
                    ObjectType.Area => ReloadArea(dbTreeNode.Id),
                    ObjectType.Domain => ReloadDomain(dbTreeNode.Id),
                    _ => true,
                };

                if (showWaitForm)
                    CommonFunctionsDatabase.SetWaitFormVisibility(BrivitroDesktop.SplashScreenManager, false);

                return result;
            }

            return true;
        }

        /// <summary>
        /// Clears and nulls the area link cache, then asks GetLinkedObjects for the
        /// area-to-software-list link type. Nulling the field puts it back in the same unloaded
        /// state the other methods here test for.
        /// </summary>
        private void ReloadAllAreasLinks()
        {
            allMenuAreaLinks?.Clear();
            allMenuAreaLinks = null;
            GetLinkedObjects(SharedObjectTypeEnum.ObjectType.AreaToSoftwareListLink);
        }

        private void ReloadAllDomainsLinks()
        {
            allMenuDomainLinks?.Clear();
            allMenuDomainLinks = null;
            GetLinkedObjects(SharedObjectTypeEnum.ObjectType.DomainToSoftwareListLink);
        }

        /// <summary>
        /// Replaces one domain's cached link set with a fresh copy from the store. Remove before
        /// Add avoids a duplicate-key exception on Dictionary.Add. The cache dictionary is created
        /// when missing, and the method always returns true.
        /// </summary>
        private bool ReloadDomainLinks(int domainId)
        {
            if (allMenuDomainLinks == null)
                allMenuDomainLinks = new Dictionary<int, HashSet<LinkedObject>>();

            allMenuDomainLinks.Remove(domainId);
            allMenuDomainLinks.Add(domainId, StaticData.UnitOfWork.DomainLinks.GetLinkedObjectsByDomainId(domainId).ToHashSet());

            return true;
        }

        /// <summary>
        /// Area counterpart of ReloadDomainLinks, with the same lazy creation and Remove-then-Add
        /// replacement.
        /// </summary>
        private bool ReloadAreaLinks(int areaId)
        {
            if (allMenuAreaLinks == null)
                allMenuAreaLinks = new Dictionary<int, HashSet<LinkedObject>>();

            allMenuAreaLinks.Remove(areaId);
            allMenuAreaLinks.Add(areaId, StaticData.UnitOfWork.AreaLinks.GetLinkedObjectsByAreaId(areaId).ToHashSet());

            return true;
        }

        /// <summary>
        /// Old terms are kept in termsDict before they are evicted. After each fresh term from the
        /// store is added, it receives the old node's progress through CopyNodeProgress. A term
        /// with no old counterpart gets null from GetValueOrDefault.
        /// </summary>
        public void ReloadGlossaryTerms(int glossaryId)
        {
            var termsDict = GetTermObjectsByGlossaryId(glossaryId)
                .ToDictionary(x => x.Id);

            termsDict.ForEach(x => allMenuTerms.Remove(x.Key));

            // Add or update new terms
            StaticData.UnitOfWork.Term.GetAllTermsForMenuByGlossaryId(glossaryId).ForEach(x =>
            {
                ((NavigationObjectWithProgress)allMenuTerms.GetOrAdd(x.Id, idx => x)).CopyNodeProgress(termsDict.GetValueOrDefault(x.Id));
            });
        }

        /// <summary>
        /// Evicts the area and two levels below it, then reloads them from the store. For example,
        /// area 5 with child 7 and grandchild 9: ids 9, 7 and 5 are dropped from both caches. Then
        /// 5 is fetched, its domain's areas give 7 (parent 5) and 9 (parent 7), and all three are
        /// re-added with their links. The method returns false when the area no longer exists,
        /// leaving it evicted.
        /// </summary>
        public bool ReloadArea(int areaId)
        {
            allMenuAreaLinks.Remove(areaId);
            allMenuAreas.Remove(areaId);

            var childsIdsPre = allMenuAreas.Values.Where(x => x.ParentAreaId == areaId).Select(x => x.Id);
            var childsIdsPost = childsIdsPre.SelectMany(aid => allMenuAreas.Values.Where(x => x.ParentAreaId == aid).Select(x => x.Id));

            foreach (var childIdPost in childsIdsPost)
            {
                allMenuAreas.Remove(childIdPost);
                allMenuAreaLinks.Remove(childIdPost);
            }

            foreach (var childIdPre in childsIdsPre)
            {
                allMenuAreas.Remove(childIdPre);
                allMenuAreaLinks.Remove(childIdPre);
            }

            var area = StaticData.UnitOfWork.Area.GetAreaForMenu(areaId);

            if (area != null)
            {
                allMenuAreaLinks.Add(areaId, StaticData.UnitOfWork.AreaLinks.GetLinkedObjectsByAreaId(areaId).ToHashSet());
                allMenuAreas.Add(areaId, area);

                var allAreas = StaticData.UnitOfWork.Area.GetAreaForMenuByDomain(area.DomainId);
                var childs = allAreas.Where(x => x.ParentAreaId == area.Id);
                var childsPost = childs.SelectMany(x => allAreas.Where(y => y.ParentAreaId == x.Id));

                foreach (var settingObject in childs)
                {
                    allMenuAreas.Add(settingObject.Id, settingObject);
                    allMenuAreaLinks.Add(settingObject.Id, StaticData.UnitOfWork.AreaLinks.GetLinkedObjectsByAreaId(settingObject.Id).ToHashSet());
                }

                foreach (var settingObject in childsPost)
                {
                    allMenuAreas.Add(settingObject.Id, settingObject);
                    allMenuAreaLinks.Add(settingObject.Id, StaticData.UnitOfWork.AreaLinks.GetLinkedObjectsByAreaId(settingObject.Id).ToHashSet());
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Evicts the domain, its links and every area indexed under it, then reloads all of them.
        /// The domain's full area list from the store is re-added with each area's links. The
        /// method returns false when the domain is no longer stored, and the evicted entries stay
        /// out.
        /// </summary>
        public bool ReloadDomain(int domainId)
        {
            allMenuDomainLinks.Remove(domainId);
            allMenuDomains.Remove(domainId);
            if (allMenuAreas.TryGetIndexed(domainId, out HashSet<AreaForMenuObject> areasInSchema))
            {
                foreach (var areaId in areasInSchema.Select(x => x.Id))
                {
                    allMenuAreas.Remove(areaId);
                    allMenuAreaLinks.Remove(areaId);
                }
            }

            var schema = StaticData.UnitOfWork.Domain.GetDomainForMenu(domainId);

            if (schema != null)
            {
                allMenuDomainLinks.Add(domainId, StaticData.UnitOfWork.DomainLinks.GetLinkedObjectsByDomainId(domainId).ToHashSet());
                allMenuDomains.Add(domainId, schema);

                foreach (var settingObject in StaticData.UnitOfWork.Area.GetAreaForMenuByDomain(domainId))
                {
                    allMenuAreas.Add(settingObject.Id, settingObject);
                    allMenuAreaLinks.Add(settingObject.Id, StaticData.UnitOfWork.AreaLinks.GetLinkedObjectsByAreaId(settingObject.Id).ToHashSet());
                }

                return true;
            }

            return false;

        }

        /// <summary>
        /// Removes the glossary and its terms, then looks the glossary up by DatabaseId in the full
        /// glossary menu data. When found, it re-adds the glossary and its terms and then refreshes
        /// entry types. Removing first frees the key for Add. If the glossary is gone, false is
        /// returned and the cache stays without it.
        /// </summary>
        public bool ReloadGlossary(int glossaryId)
        {
            RemoveGlossaryFromDataLayer(glossaryId);

            var glossary = StaticData.UnitOfWork.Glossary.GetDataForMenu().FirstOrDefault(x => x.DatabaseId == glossaryId);

            if (glossary != null)
            {
                allMenuGlossaries.Add(glossaryId, glossary);

                StaticData.UnitOfWork.Term.GetAllTermsForMenuByGlossaryId(glossaryId).ForEach(x =>
                {
                    allMenuTerms.GetOrAdd(x.Id, idx => x);
                });
                
                ReloadEntryTypes();

                return true;
            }

            return false;
        }
    }
}
