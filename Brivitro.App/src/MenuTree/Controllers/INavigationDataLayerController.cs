/*
 * Declares the data layer behind the navigation tree. It holds menu objects for databases,
 * glossaries, terms, domains and areas, the links between objects and those containers, and
 * progress data. Callers read menu objects by type, id or database, and keep the layer in step
 * through add, delete, link and reload members. Tree nodes are filled through
 * PrepareDatabaseAndReportingTreeStructure, the domain-area reloads and AddTerms, and the layer
 * also answers counts and streamed searches.
 */
using System.Threading.Tasks;
using Brivitro.App.MenuTree.Collections;
using Brivitro.App.Tools;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Documentations;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Threading;
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.App.MenuTree.Controllers
{
    public interface INavigationDataLayerController
    {
        void ClearAllData();
        void ClearAllGlossaryEntryTypes();
        /// <summary>
        /// ForceLoadingData comes in a blocking form and in a Task-returning form that can be
        /// awaited.
        /// </summary>
        void ForceLoadingData();
        Task ForceLoadingDataAsync();

        /// <summary>
        /// Returns ids as a List, which, unlike the HashSets elsewhere in this interface, does not
        /// collapse repeated values.
        /// </summary>
        List<int> GetAreaWithAllChildsIds(int areaId);
        List<int> GetDomainWithAllChildsIds(int domainId);

        /// <summary>
        /// Returns a Dictionary keyed by int for one ObjectType, while the by-database variant
        /// returns a List for a single database.
        /// </summary>
        Dictionary<int, ObjectForMenuObject> GetMenuObjects(SharedObjectTypeEnum.ObjectType objectType);
        List<ObjectForMenuObject> GetMenuObjectsByDatabaseId(SharedObjectTypeEnum.ObjectType objectType, int databaseId);
        /// <summary>
        /// Results are HashSets, so equal entries collapse into one.
        /// </summary>
        HashSet<AreaForMenuObject> GetAreasByDomainId(int domain);
        ObjectForMenuObject GetMenuObject(int objectId, SharedObjectTypeEnum.ObjectType objectType);
        /// <summary>
        /// Groups one database's menu objects by ObjectType, with each group held in a HashSet.
        /// </summary>
        Dictionary<SharedObjectTypeEnum.ObjectType, HashSet<ObjectForMenuObject>> GetExistingMenuObjectsByDatabaseId(int databaseId);
        /// <summary>
        /// The inner HashSets hold each equal LinkedObject only once.
        /// </summary>
        Dictionary<int, HashSet<LinkedObject>> GetLinkedObjects(SharedObjectTypeEnum.ObjectType objectType);
        /// <summary>
        /// Takes the container type before its id, the reverse of the id-then-type order that most
        /// other members use.
        /// </summary>
        HashSet<LinkedObject> GetObjectsLinkedToLinkableContainer(SharedObjectTypeEnum.ObjectType linkableContainerType, int linkableContainerId);
        List<int> GetAreasLinkedToObject(int objectId, SharedObjectTypeEnum.ObjectType objectType);
        List<int> GetDomainsLinkedToObject(int objectId, SharedObjectTypeEnum.ObjectType objectType);
        /// <summary>
        /// Both filter variants take the filtering area or domain id first, then the object id and
        /// type.
        /// </summary>
        List<int> GetAreaIdsWhereObjectIsLinkedFilterByRootArea(int areaId, int objectId, SharedObjectTypeEnum.ObjectType objectType);
        List<int> GetAreaIdsWhereObjectIsLinkedFilterByDomain(int domainId, int objectId,
            SharedObjectTypeEnum.ObjectType objectType);

        /// <summary>
        /// Area and term menu objects come back as an IndexedDictionary, while the database,
        /// glossary, domain and term type getters return a plain Dictionary keyed by int.
        /// </summary>
        IndexedDictionary<int, AreaForMenuObject, int> GetAreaMenuObjects();
        IndexedDictionary<int, TermForMenuObject, int> GetTermMenuObjects();
        HashSet<TermForMenuObject> GetTermObjectsByGlossaryId(int databaseId);
        Dictionary<int, DocumentationForMenuObject> GetDatabaseMenuObjects();
        Dictionary<int, DocumentationForMenuObject> GetGlossaryMenuObjects();
        Dictionary<int, DomainForMenuObject> GetDomainMenuObjects();
        Dictionary<int, GlossaryTermTypes> GetTermTypesObjects();

        bool CheckIfObjectExistsInDataLayer(int objectId, SharedObjectTypeEnum.ObjectType objectType);
        /// <summary>
        /// Returns IBaseMenuObject, the same type that each Add...ForMenuContainer method below
        /// returns.
        /// </summary>
        IBaseMenuObject GetOrAddObjectToDataLayer(int objectId, SharedObjectTypeEnum.ObjectType objectType);
        IBaseMenuObject AddDomainForMenuContainer(DomainForMenuObject domainForMenuObject);
        IBaseMenuObject AddGlossaryForMenuContainer(DocumentationForMenuObject documentationForMenuObject);
        IBaseMenuObject AddAreaForMenuContainer(AreaForMenuObject areaForMenuObject);
        /// <summary>
        /// AddNewLink and DeleteLink each take a single LinkedObject, whereas ReloadAllLinks takes
        /// no arguments.
        /// </summary>
        void AddNewLink(LinkedObject linkedObject);
        /// <summary>
        /// showEmptyFolders is optional and defaults to false.
        /// </summary>
        void AddTerms(DBTreeNode containerNode, DBTree containerNodes, GlossaryTermTypes termType, List<TermForMenuObject> objectsToAdd, bool showEmptyFolders = false);
        IBaseMenuObject AddDocumentationForMenuContainer(DocumentationForMenuObject documentationForMenuObject);
        void DeleteLink(LinkedObject linkedObject);
        void DeleteObjectFromMenuDataLayer(int objectId, SharedObjectTypeEnum.ObjectType objectType);
        void ReloadAllLinks();
        /// <summary>
        /// The only reload member that takes a tree node. It reports a bool and shows a wait form
        /// by default.
        /// </summary>
        bool ReloadDataInNode(DBTreeNode dbTreeNode, bool showWaitForm = true);
        void ReloadData(SharedObjectTypeEnum.ObjectType objectType);
        /// <summary>
        /// RefreshObjectInDataLayer and ReloadObjectInDataLayer share the same id-and-ObjectType
        /// signature.
        /// </summary>
        void RefreshObjectInDataLayer(int objectId, SharedObjectTypeEnum.ObjectType objectType);
        void ReloadObjectInDataLayer(int objectId, SharedObjectTypeEnum.ObjectType objectType);
        /// <summary>
        /// The four container reloads each take one id and report a bool.
        /// </summary>
        bool ReloadArea(int areaId);
        bool ReloadDomain(int domainId);
        bool ReloadGlossary(int glossaryId);
        bool ReloadDatabase(int databaseId);
        void ReloadEntryTypes();
        /// <summary>
        /// Names the kind of container by DatabaseClass rather than by ObjectType.
        /// </summary>
        void ReloadWholeContainerFromRepository(int containerId, SharedDatabaseClassEnum.DatabaseClass containerClass);

        /// <summary>
        /// The node-filling members take the node to fill and the DBTree of container nodes. This
        /// one takes full ObjectForMenuObject lists per type, while the two domain-area reloads
        /// take only HashSets of ids per type.
        /// </summary>
        void PrepareDatabaseAndReportingTreeStructure(DBTreeNode databaseNode, DBTree containerNodes, Dictionary<SharedObjectTypeEnum.ObjectType, List<ObjectForMenuObject>> allDatabaseObjects);
        void ReloadDomainAreaFlatData(DBTreeNode containerNode, DBTree containerNodes, Dictionary<SharedObjectTypeEnum.ObjectType, HashSet<int>> objectsDictionary);
        void ReloadDomainAreaTreeData(DBTreeNode containerNode, DBTree containerNodes, Dictionary<SharedObjectTypeEnum.ObjectType, HashSet<int>> objectsDictionary);

        // Progress
        void ReloadProgress(bool showWaitForm, ProgressTypeModel progressType, bool clearDataBeforeLoad = true);
        /// <summary>
        /// Unlike ReloadProgress, this method gives clearDataBeforeLoad no default, so callers must
        /// pass it.
        /// </summary>
        void ReloadProgressForTerms(bool showWaitForm, ProgressTypeModel progressType, bool clearDataBeforeLoad);

        /// <summary>
        /// newWorkflowStatusId is optional and defaults to null; the bool result should be checked.
        /// </summary>
        bool UpdateAreaAndAllItsChilds(int areaId, int newDomainId, int? newWorkflowStatusId = null);
        /// <summary>
        /// Has the same signature as ReloadObjectLinks on INavigationController.
        /// </summary>
        void ReloadObjectLinks(int objectId, SharedObjectTypeEnum.ObjectType objectType);

        /// <summary>
        /// Results stream as an IAsyncEnumerable; consume them with await foreach and use the token
        /// to stop enumeration early.
        /// </summary>
        IAsyncEnumerable<IBaseMenuObject> SearchAsync(string searchString, CancellationToken cancellationToken);
        /// <summary>
        /// The count members return a plain int. The two nested-areas counts take a domain or area
        /// id through a parameter named id.
        /// </summary>
        int GetObjectsCountByDatabaseId(int databaseId);
        int GetObjectsCountByGlossaryId(int glossaryId);
        int GetLinkedObjectsWithNestedAreasCountByDomainId(int id);
        int GetLinkedObjectsWithNestedAreasCountByAreaId(int id);
        int GetAllObjectsCount();
    }
}
