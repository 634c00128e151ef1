/*
 * Copies a domain with up to three levels of its areas, or copies one area with up to three levels
 * of its descendants inside the domain it already belongs to. Duplicate drives the whole run: it
 * loads the source areas and their links once, copies the top object, then walks the area tree,
 * passing shared lists into DuplicateArea so that history models, area links and new areas build
 * up across calls. Each area copy is inserted and saved straight away, while the collected links,
 * custom-field history and descendant workflow entries are written in batches only after the tree
 * walk. Navigation is updated last, and the wait form and drawing suspension are undone in a
 * finally block on every path out of the copy.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AutoMapper;
using Brivitro.App.Classes;
using Brivitro.App.Community.Services;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Erd.Services;
using static Brivitro.App.Forms.BrivitroDesktop;
using Brivitro.App.History.Helpers;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Permissions;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Workflows.Controllers;
using Brivitro.App.Workflows.Models;
using Brivitro.App.Workflows.Services;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.History;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;
using Brivitro.App.Domains.Services;
using Brivitro.App.Domains;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures
{
    /// <summary>
    /// Keeps no per-copy state in fields; everything a single copy needs lives in locals of
    /// Duplicate and is handed down to the private helpers.
    /// </summary>
    internal class DuplicateDomainAreasManager : IDuplicateDomainAreaManager
    {
        private readonly IFollowingService followingService;
        private readonly INavigationController navigationController;
        private readonly IDomainInsertingService domainInsertingService;
        private readonly IDomainLinkingService domainLinkingService;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Used only to build a RecalculationPermissionsService for each inserted area.
        /// </summary>
        private readonly IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory;
        private readonly IPermissionsService permissionsService;
        /// <summary>
        /// Writes workflow status history entries, one at a time for the top copied object and in
        /// bulk for its descendants.
        /// </summary>
        private readonly IWorkflowStatusHistoryService workflowsService;
        private readonly IWorkflowsDataController workflowDataController;
        private readonly IMapper mapper;
        private readonly IErdDuplicationService erdDuplicationService;
        private readonly IHistoryInserterService historyInserterService;

        public DuplicateDomainAreasManager(IFollowingService followingService,
            INavigationController navigationController, IDomainInsertingService domainInsertingService, 
            IDomainLinkingService domainLinkingService, IUnitOfWork unitOfWork, IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory,
            IPermissionsService permissionsService, IWorkflowStatusHistoryService workflowsService,
            IWorkflowsDataController workflowDataController, IMapper mapper,
            IErdDuplicationService erdDuplicationService, IHistoryInserterService historyInserterService)
        {
            this.followingService = followingService;
            this.navigationController = navigationController;
            this.domainInsertingService = domainInsertingService;
            this.domainLinkingService = domainLinkingService;
            this.unitOfWork = unitOfWork;
            this.concurrentUnitOfWorkFactory = concurrentUnitOfWorkFactory;
            this.permissionsService = permissionsService;
            this.workflowsService = workflowsService;
            this.workflowDataController = workflowDataController;
            this.mapper = mapper;
            this.erdDuplicationService = erdDuplicationService;
            this.historyInserterService = historyInserterService;
        }

        /// <summary>
        /// Copies the object behind copiedDBTreeNode when it is a domain or an area; any other
        /// object type returns with nothing changed. Every early return still runs the finally
        /// block, so the wait form is hidden and drawing resumes.
        /// </summary>
        public void Duplicate(DBTreeNode copiedDBTreeNode, INavigationDataLayerController navigationDataLayerController,
            IMenuProgressController menuProgressController, CustomFieldsSupport customFieldsSupport)
        {
            try
            {
                // Paired with ResumeDrawing and hiding the wait form in the finally block below.
                CommonFunctionsDatabase.SetWaitFormVisibility(SplashScreenManager, true);
                MainControl.SuspendDrawing();
                // These lists are filled by DuplicateArea across every level and flushed together
                // after the tree walk; allOldLinkedObjects is the lookup source and
                // allNewLinkedObjects is the insert batch.
                List<HistoryModel> historyModelListToBulkInsert = new List<HistoryModel>();
                List<LinkedObject> allOldLinkedObjects = new List<LinkedObject>();
                List<LinkedObject> allNewLinkedObjects = new List<LinkedObject>();
                List<AreaObject> allOldAreas = new List<AreaObject>();
                List<AreaObject> allNewAreas = new List<AreaObject>();
                // For an area copy the domain variables stay null, so the later domain link,
                // domain permission and domain UI steps receive null ids.
                DomainObject oldDomainObject = null;
                DomainObject newDomain = null;
                AreaObject newArea = null;
                AreaObject copiedMainArea = null;

                switch (copiedDBTreeNode.ObjectType)
                {
                    case ObjectType.Domain:
                        allOldAreas = unitOfWork.Area
                            .GetAreaObjectsByDomainId(copiedDBTreeNode.Id);
                        oldDomainObject = unitOfWork.Domain
                            .GetDomainById(copiedDBTreeNode.Id);
                        // Links of every area in the domain are loaded up front and mapped to
                        // LinkedObject, so each DuplicateArea call can pick out the ones that
                        // belong to its source area.
                        allOldLinkedObjects = unitOfWork.AreaLinks
                                .GetAreaLinksByIds(allOldAreas?.Select(c => c.AreaId))
                                .Select(l => mapper.Map<LinkedObject>(l)).ToList();

                        // The new domain starts in the default workflow status for its class when
                        // one is configured; otherwise DuplicateDomain keeps the source status.
                        var defaultStatusDomainObject = this.workflowDataController.GetDefaultStatusForTypeOrClass(ObjectType.Domain, oldDomainObject.Class);
                        newDomain = this.DuplicateDomain(oldDomainObject, customFieldsSupport, defaultStatusDomainObject?.WorkflowStatusId);

                        if (newDomain == null)
                            return;

                        this.followingService.StartFollowingObject(ObjectType.Domain, newDomain.Id);
                        // History for the new domain is only queued here; it is written together
                        // with the area history by InsertCustomFieldsToHistory after the tree
                        // walk.
                        HistoryCreateHistoryModelHelper.CreateHistoryModels(historyModelListToBulkInsert, newDomain?.CustomFields, 
                            newDomain.Title, newDomain.Description, newDomain.DescriptionPlain, newDomain.Id, copiedDBTreeNode.ObjectType);
                        this.workflowsService.InsertWorkflowHistoryEntry(newDomain.Id, ObjectType.Domain, newDomain.WorkflowStatusId);
                        break;
                    case ObjectType.Area:
                        // An area copy loads all areas of the containing domain, so descendants at
                        // any depth can be found by ParentAreaId.
                        allOldAreas = unitOfWork.Area
                            .GetAreaObjectsByDomainId(copiedDBTreeNode.ContainerId);
                        copiedMainArea = allOldAreas.Where(x => x.Id == copiedDBTreeNode.Id)
                            .FirstOrDefault();
                        allOldLinkedObjects = unitOfWork.AreaLinks
                                .GetAreaLinksByIds(allOldAreas?.Select(c => c.AreaId))
                                .Select(l => mapper.Map<LinkedObject>(l)).ToList();

                        // Checked after the links are loaded; if the node's Id matches no area of
                        // the container, nothing is copied.
                        if (copiedMainArea == null)
                            return;

                        var defaultStatusAreaObject = this.workflowDataController.GetDefaultStatusForTypeOrClass(ObjectType.Area, copiedMainArea.DatabaseClass);
                        // Passing the source's own ParentAreaId places the copy beside the
                        // original under the same parent, and because newDomain is null here the
                        // domain id falls back to ContainerId. Only this call passes true, so only
                        // the top area receives a new numbered title.
                        newArea = DuplicateArea(copiedMainArea, newDomain?.Id ?? copiedDBTreeNode.ContainerId, defaultStatusAreaObject?.WorkflowStatusId, customFieldsSupport,
                            historyModelListToBulkInsert, true, allNewLinkedObjects, allOldLinkedObjects, copiedMainArea.ParentAreaId);

                        if (newArea == null)
                            return;

                        this.followingService.StartFollowingObject(ObjectType.Area, newArea.Id);
                        this.workflowsService.InsertWorkflowHistoryEntry(newArea.Id, ObjectType.Area, newArea.WorkflowStatusId);
                        break;
                    default:
                        return;
                }

                // Each copied descendant at all three levels gets the default status of its own
                // class.
                // For a domain copy, copiedMainArea is null, so this selects the areas with no
                // parent, which are the domain's top-level areas, and newArea?.Id passes a null
                // parent. For an area copy, it selects the direct children of the copied area and
                // hangs them under the new area. Only three levels below the starting point are
                // copied; deeper descendants are left out.
                foreach (AreaObject areaObjectFirstLevel in allOldAreas.Where(x => x.ParentAreaId == copiedMainArea?.Id))
                {
                    // A failed copy skips the whole subtree under it, because its children would
                    // have no new parent to hang under.
                    AreaObject firstLevelArea = DuplicateArea(areaObjectFirstLevel, newDomain?.Id ?? copiedDBTreeNode.ContainerId, this.workflowDataController.GetDefaultStatusForTypeOrClass(ObjectType.Area, areaObjectFirstLevel.DatabaseClass)?.WorkflowStatusId, customFieldsSupport,
                        historyModelListToBulkInsert, false, allNewLinkedObjects, allOldLinkedObjects, newArea?.Id);
                    if (firstLevelArea == null)
                        continue;
                    allNewAreas.Add(firstLevelArea);

                    //second level areas
                    foreach (AreaObject areaObjectSecondLevel in allOldAreas.Where(x => x.ParentAreaId == areaObjectFirstLevel.Id))
                    {
                        // Same pattern one level down, with the first-level copy as the new
                        // parent.
                        var secondLevelArea = DuplicateArea(areaObjectSecondLevel, newDomain?.Id ?? copiedDBTreeNode.ContainerId, this.workflowDataController.GetDefaultStatusForTypeOrClass(ObjectType.Area, areaObjectSecondLevel.DatabaseClass)?.WorkflowStatusId, customFieldsSupport,
                            historyModelListToBulkInsert, false, allNewLinkedObjects, allOldLinkedObjects, firstLevelArea.Id);
                        if (secondLevelArea == null)
                            continue;
                        allNewAreas.Add(secondLevelArea);

                        //third level area
                        foreach (AreaObject areaObjectThirdLevel in allOldAreas.Where(x => x.ParentAreaId == areaObjectSecondLevel.Id))
                        {
                            var thirdLevelArea = DuplicateArea(areaObjectThirdLevel, newDomain?.Id ?? copiedDBTreeNode.ContainerId, this.workflowDataController.GetDefaultStatusForTypeOrClass(ObjectType.Area, areaObjectThirdLevel.DatabaseClass)?.WorkflowStatusId, customFieldsSupport,
                                historyModelListToBulkInsert, false, allNewLinkedObjects, allOldLinkedObjects, secondLevelArea.Id);
                            if (thirdLevelArea != null)
                                allNewAreas.Add(thirdLevelArea);
                        }
                    }
                }

                // These domain-level steps receive null ids during an area copy.
                domainLinkingService.DuplicateDomainLinks(oldDomainObject?.Id, newDomain?.Id);
                // All collected link copies are inserted in one batch, after every new area
                // already has its id.
                unitOfWork.AreaLinks
                    .BulkInsertAreaLinks(allNewLinkedObjects.ToArray());
                historyInserterService.InsertCustomFieldsToHistory(historyModelListToBulkInsert);
                permissionsService.DuplicatePermissions(oldDomainObject?.Id, ObjectType.Domain, newDomain?.Id);

                // Runs after all inserts, so the navigation reload can pick up the complete new
                // subtree.
                AddMainContainerNodeToUI(copiedDBTreeNode, newDomain, newArea);
                RefreshNavigation(navigationDataLayerController, menuProgressController);

                // Descendants are logged in one batch, while the top copied object was logged
                // separately inside the switch. Example: copying a domain with two top-level
                // areas, one of which has a child, sends three (AreaId, WorkflowStatusId) pairs.
                if (allNewAreas.Count > 0)
                {
                    IEnumerable<(int areaId, int statusId)> areas = allNewAreas.Select(x => (x.AreaId, x.WorkflowStatusId));
                    
                    this.workflowsService.InsertWorkflowHistoryEntries(areas, ObjectType.Area);
                }
            }
            finally
            {
                MainControl.ResumeDrawing();
                CommonFunctionsDatabase.SetWaitFormVisibility(SplashScreenManager, false);
            }
        }

        /// <summary>
        /// Opens the new domain node, or else the new area node; when both are null nothing is
        /// added. copiedDBTreeNode.Class must hold a value, because .Value is read directly.
        /// </summary>
        private void AddMainContainerNodeToUI(DBTreeNode copiedDBTreeNode, DomainObject newDomain, AreaObject newAreaToOpenAndAddFollowing)
        {
            if (newDomain != null)
            {
                navigationController.AddAndOpenContainerNode(newDomain.Id, copiedDBTreeNode.Class.Value);
                return;
            }
            if (newAreaToOpenAndAddFollowing != null)
            {
                // For an area, the new node is placed under its domain, the copied node's container,
                // found by the domain's class.
                navigationController.AddAndOpenContainerNode(newAreaToOpenAndAddFollowing.Id, copiedDBTreeNode.Class.Value,
                  copiedDBTreeNode.ContainerId, copiedDBTreeNode.ContainerClass);
            }
        }

        /// <summary>
        /// Reloads the data layer for the current container node before navigation is rebuilt from
        /// that layer, so the rebuilt tree includes the new nodes, and then hides the menu progress
        /// indicator if it is showing.
        /// </summary>
        private void RefreshNavigation(INavigationDataLayerController navigationDataLayerController, IMenuProgressController menuProgressController)
        {
            navigationDataLayerController.ReloadDataInNode(navigationController.ContainerNode);
            navigationController.ReloadDataFromDataLayer();
            if (menuProgressController.ProgressIsVisible)
            {
                menuProgressController.ShowProgress(false);
            }
        }

        /// <summary>
        /// Inserts a copy of one area and returns it as an AreaObject carrying the new AreaId and
        /// status. It returns null when there is no domain id, no source, no DatabaseClass, or no
        /// id after saving. Along the way it queues history models and link copies, and copies the
        /// ERD diagram and permissions from the source.
        /// </summary>
        private AreaObject DuplicateArea(AreaObject copiedAreaObject, int? domainId, int? defaultWorkflowStatusId,
            CustomFieldsSupport customFieldsSupport, List<HistoryModel> historyModelListToBulkInsert,
            bool areaIsMainDbNodeToDuplicate, List<LinkedObject> newAreasLinkedObjects, List<LinkedObject> copiedAreaLinkedObjects,
            int? newParentAreaId = null)
        {
            if (!domainId.HasValue || copiedAreaObject == null || !copiedAreaObject.DatabaseClass.HasValue)
                return null;

            // Descendants keep their titles; only the top area gets a name computed from the
            // numbers already used by that title within the target domain.
            string title = areaIsMainDbNodeToDuplicate ? FindingNewName.GetNewName(false, copiedAreaObject.Title, StaticData.UnitOfWork.Area.GetTitleExistingNumbersForDuplicate(copiedAreaObject.Title, domainId.Value))
                : copiedAreaObject.Title;

            // Custom-field values are read from the source area into a dictionary keyed by field
            // name. Entries with no CustomField are dropped, and two entries with the same
            // FieldName would make ToDictionary throw.
            var customFieldContainer = new CustomFieldContainer(ObjectType.Area, copiedAreaObject.Id, customFieldsSupport);
            customFieldContainer.RetrieveCustomFields(copiedAreaObject);
            customFieldContainer.ClearAddedDefinitionValues();
            copiedAreaObject.CustomFields = customFieldContainer.CustomFieldsData?
                .Where(x => x?.CustomField is not null)?
                .ToDictionary(x => x.CustomField.FieldName, x => x.CustomField.GetCustomFieldWithValue(x.FieldValue));

            // The stored entity is reloaded and turned into the copy: AreaId is reset to 0 before
            // Insert and read back after Save, and the domain, parent, title and status are
            // overwritten.
            var newArea = unitOfWork.Area.Get(copiedAreaObject.AreaId);
            newArea.AreaId = 0;
            newArea.DomainId = domainId.Value;
            newArea.ParentAreaId = newParentAreaId;
            newArea.Title = title;
            // A null default status keeps the status copied from the source.
            newArea.WorkflowStatusId = defaultWorkflowStatusId ?? newArea.WorkflowStatusId;
            unitOfWork.Area.Insert(newArea);
            unitOfWork.Save();

            // Permission caches are recalculated after each single insert, using the
            // ancestor-aware variant when the copy has a parent. The calls are not awaited here
            // and receive CancellationToken.None.
            var recalculationService = new RecalculationPermissionsService(concurrentUnitOfWorkFactory);
            if (newArea?.ParentAreaId != null)
            {
                recalculationService.RecalculateCacheForDomainsAndAreasWithAncestorsAsync(CancellationToken.None);
            }
            else
            {
                recalculationService.RecalculateCacheForDomainsAndAreasAsync(CancellationToken.None);
            }

            var newAreaObject = new AreaObject(copiedAreaObject, domainId.Value, newParentAreaId, title);

            var newAreaId = newArea.AreaId;
            // A 0 after Save means no id was assigned, so null is returned and the caller skips
            // this area's subtree; cache recalculation has already been started by then.
            if (newAreaId == 0)
                return null;

            newAreaObject.AreaId = newAreaId;
            newAreaObject.WorkflowStatusId = newArea.WorkflowStatusId;
            // History is built from the rebuilt source custom fields but keyed to the new id.
            HistoryCreateHistoryModelHelper.CreateHistoryModels(historyModelListToBulkInsert, copiedAreaObject?.CustomFields, 
                title, copiedAreaObject.Description, copiedAreaObject.DescriptionPlain, newAreaId, ObjectType.Area);
            
            PrepareAreaLinkedObjectToBulkInsert(copiedAreaObject.Id, newAreaObject.AreaId, newAreasLinkedObjects, copiedAreaLinkedObjects);
            // The ERD diagram and permissions are copied from the source Id to the new AreaId.
            erdDuplicationService.DuplicateErdDiagram(newAreaId, copiedAreaObject.Id);
            permissionsService.DuplicatePermissions(copiedAreaObject.Id, ObjectType.Area, newAreaId);
            return newAreaObject;
        }

        /// <summary>
        /// Clones every link whose ParentId equals the old area id onto the new area and appends it
        /// to the batch. Example: with links of ParentId 7, 7 and 9, old id 7 and new id 42, two
        /// LinkedObjects built with 42 are added. A missing id or list adds nothing.
        /// </summary>
        private static void PrepareAreaLinkedObjectToBulkInsert(int? oldAreaId, int? newAreaId,
            List<LinkedObject> newAreasLinkedObjects, List<LinkedObject> copiedAreaLinkedObjects)
        {
            if (!oldAreaId.HasValue || !newAreaId.HasValue)
                return;

            if (newAreasLinkedObjects == null || copiedAreaLinkedObjects == null)
                return;

            var editedAreaLinkedObjects = copiedAreaLinkedObjects.Where(x => x.ParentId == oldAreaId);
            
            if (editedAreaLinkedObjects == null || !editedAreaLinkedObjects.Any())
                return;

            foreach (var item in editedAreaLinkedObjects)
            {
                var copiedLinkObject = new LinkedObject(item, newAreaId.Value);
                newAreasLinkedObjects.Add(copiedLinkObject);
            }
        }

        /// <summary>
        /// Inserts a copy of a domain and returns it with its new Id. It returns null when the
        /// source or customFieldsSupport is missing, the stored domain cannot be reloaded, the
        /// insert returns no positive id, or the source has no Class.
        /// </summary>
        private DomainObject DuplicateDomain(DomainObject copiedDomainObject,
            CustomFieldsSupport customFieldsSupport, int? defaultWorkflowStatusId)
        {
            if (copiedDomainObject == null || customFieldsSupport == null)
                return null;

            // The reloaded object, not the argument, is the one changed and inserted.
            var newDomain = unitOfWork.Domain.GetDomainById(copiedDomainObject.Id);

            if (newDomain == null)
                return null;

            // Unlike area titles, the numbers already in use are looked up across all domains,
            // because no domain id is passed.
            var newTitle = FindingNewName.GetNewName(false, copiedDomainObject.Title, unitOfWork.Domain.GetTitleExistingNumbersForDuplicate(copiedDomainObject.Title));

            newDomain.Title = newTitle;
            newDomain.WorkflowStatusId = defaultWorkflowStatusId ?? newDomain.WorkflowStatusId;

            // The container is built while Id still holds the source id, so the copy carries the
            // source's custom-field values.
            var customFieldContainer = new CustomFieldContainer(ObjectType.Domain, newDomain.Id, customFieldsSupport);
            customFieldContainer.RetrieveCustomFields(newDomain);
            customFieldContainer.ClearAddedDefinitionValues();
            newDomain.CustomFields = customFieldContainer.CustomFieldsData?
                .Where(x => x?.CustomField is not null)?
                .ToDictionary(x => x.CustomField.FieldName, x => x.CustomField.GetCustomFieldWithValue(x.FieldValue));

            int newDomainId = domainInsertingService.InsertDomainObject(newDomain);

            // Example: a positive id with Class null gives HasValue false, which is negated to
            // true, so the comparison with true holds and null is returned.
            if (newDomainId <= 0 || !copiedDomainObject?.Class.HasValue == true)
                return null;

            // Only now does the returned object carry the new id; until this line Id still held
            // the source's id.
            newDomain.Id = newDomainId;

            return newDomain;
        }
    }
}
