/*
 * While an item is dragged over the navigation tree, this code picks a drag-and-drop scenario and
 * the effect to show (move or link), and it carries that scenario out when the item is dropped.
 * The caller sets TargetTreeNode/TargetDBNode and the dragged content: one object, a list of
 * objects, or files. It then calls one of the Process methods, which test the predicates
 * registered in the constructor in enum order and store the first matching Scenario and its
 * Action. PerformAction runs one handler for that Scenario. Each handler asks for confirmation,
 * writes through repositories and services, updates the cached menu objects and reloads the tree
 * and progress. After every drop PerformAction clears the target, the scenario and the dragged
 * content.
 */
using AutoMapper;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Domains;
using Brivitro.App.Forms;
using Brivitro.App.Forms.Domains.Tools;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.Glossaries;
using Brivitro.App.Glossaries.Terms;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Helpers.FileImport;
using Brivitro.App.Helpers.Files;
using Brivitro.App.History.Services;
using Brivitro.App.Import.DataLake;
using Brivitro.App.Import.DataLake.Model;
using Brivitro.App.Lookups;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.MenuTree.Views;
using Brivitro.App.ObjectTypesSupport.Interfaces;
using Brivitro.App.ObjectViewer;
using Brivitro.App.Permissions;
using Brivitro.App.Tools.Lookups;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.App.Workflows.Controllers;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Glossary;
using Brivitro.Shared.Enums;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;

namespace Brivitro.App.MenuTree.Controllers.DragDrop
{
    /// <summary>
    /// Holds the state of one drag (target, dragged content, chosen scenario and effect) and one
    /// handler per scenario. ValidateAndPrepare is virtual, so a derived controller can fill this
    /// state before calling the protected Process methods.
    /// </summary>
    public class DragDropBaseController
    {
        /// <summary>
        /// Sentinel compared with TargetDBNode.ContainerId in the FileToStructures predicate. A
        /// target whose container id equals -1 never accepts dropped files.
        /// </summary>
        private const int OBJECT_ID_DOES_NOT_EXIST = -1;
        protected readonly INavigationDataLayerController navigationDataLayerController;
        protected readonly INavigationController navigationController;
        protected readonly IExceptionHandler exceptionHandler;
        private readonly IObjectViewer objectViewer;
        private readonly IMenuProgressController menuProgressController;
        private readonly ILinkingManager linkingManager;
        private readonly IUnitOfWork unitOfWork;
        private readonly IWorkflowsDataController workflowsDataController;
        private readonly ILookupsService lookupsService;
        private readonly IDomainUpdatingService domainUpdatingService;
        private readonly ITermsUpdatingService termsUpdatingService;
        private readonly IHistoryInserterService historyInserterService;
        private readonly IDataProfilingService dataProfilingService;
        private readonly IDataProfilingManagerService dataProfilingManagerService;
        private readonly IGlossaryMappingService glossaryMappingService;
        private readonly IMapper mapper;

        /// <summary>
        /// Owner window for the confirmation and error boxes. It is read from the static desktop
        /// object on every access, not stored.
        /// </summary>
        private Form MainForm => BrivitroDesktop.MainForm;

        /// <summary>
        /// Used by the term moves to suspend drawing around a tree reload. ResumeDrawing is called
        /// only when SuspendDrawing returned true.
        /// </summary>
        private IMetadataEditorUserControl MainControl => BrivitroDesktop.MainControl;
        /// <summary>
        /// Tree-list node under the cursor. The CustomDrawRequired setter repaints this node, so it
        /// has to be assigned before that flag changes for the repaint to reach it.
        /// </summary>
        public TreeListNode TargetTreeNode { get; set; }
        /// <summary>
        /// Navigation node behind the target. Every predicate and handler reads its type, id,
        /// container id and class, so it must be set before any Process method or PerformAction
        /// runs.
        /// </summary>
        protected DBTreeNode TargetDBNode { get; set; }
        /// <summary>
        /// Effect for the chosen scenario, copied from ScenariosEffect. It stays null while no
        /// scenario has matched and is reset by ClearCachedData.
        /// </summary>
        public DragDropEffects? Action { get; set; }
        /// <summary>
        /// Set by the Process methods and read by PerformAction. When it is null, PerformAction
        /// runs no handler and only resets the state.
        /// </summary>
        public DragDropScenario? Scenario { get; set; }
        /// <summary>
        /// For object drags, handlers expect either this single object or the DraggedObjects list.
        /// They loop over DraggedObjects ?? DraggedObject.Yield(), and the file predicate requires
        /// both to be empty.
        /// </summary>
        protected INavigationDraggable DraggedObject { get; set; }
        /// <summary>
        /// Another form of dragged content. It is cleared together with the other two, and also
        /// when ProcessMultipleObjectsDragging narrows the list down to one object.
        /// </summary>
        protected DraggedObjects CustomDraggedObjects { get; set; }
        /// <summary>
        /// When several objects pass a scenario's predicate, ProcessMultipleObjectsDragging
        /// replaces this list with only those objects. The handlers then act on that filtered
        /// subset and build their counts and messages from it.
        /// </summary>
        protected IList<INavigationDraggable> DraggedObjects { get; set; }

        protected string objectName;

        /// <summary>
        /// Hook that receives the tree and the drag event. The base version does nothing.
        /// </summary>
        public virtual void ValidateAndPrepare(MenuTreeList sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Tells the tree to custom-draw the target node. Assigning a different value repaints
        /// TargetTreeNode immediately.
        /// </summary>
        public bool CustomDrawRequired
        {
            get
            {
                return customDrawRequired;
            }
            set
            {
                // Only a real change triggers the refresh, so assigning the same value repeatedly
                // during a drag causes no repaint.
                if (value != customDrawRequired)
                {
                    customDrawRequired = value;
                    // celem jest odmalowanie node'a, jeśli np. zmienił się progress, a drag wciąż trwa i nikt nie ruszał myszką
                    TargetTreeNode?.TreeList?.RefreshNode(TargetTreeNode);
                }
            }
        }

        private bool customDrawRequired;

        /// <summary>
        /// Holds a test of one dragged object against TargetDBNode for each scenario, filled once
        /// by InitPredicates. ProcessSingleObjectDragging skips scenarios that have no entry here,
        /// for example AreaToArea and TermToTerm. Such scenarios reach PerformAction only when
        /// Scenario is assigned directly.
        /// </summary>
        protected Dictionary<DragDropScenario, Func<INavigationDraggable, bool>> DragDropScenarioPredicates { get; } =
            new Dictionary<DragDropScenario, Func<INavigationDraggable, bool>>();

        /// <summary>
        /// Maps each scenario to its effect. Moves of areas, domains, terms, objects and files
        /// report Move; every linking scenario, ColumnToLookup included, reports Link. Each
        /// scenario that has a predicate or a PerformAction case has an entry, so
        /// ScenariosEffect[scenario] finds a value for any scenario those paths choose.
        /// </summary>
        private Dictionary<DragDropScenario, DragDropEffects> ScenariosEffect { get; } =
            new Dictionary<DragDropScenario, DragDropEffects>
            {
                [DragDropScenario.AreaToArea] = DragDropEffects.Move,
                [DragDropScenario.AreaToAnotherDomain] = DragDropEffects.Move,
                [DragDropScenario.AreaToSameDomain] = DragDropEffects.Move,
                [DragDropScenario.DomainToAnotherFolder] = DragDropEffects.Move,
                [DragDropScenario.ObjectToDatabase] = DragDropEffects.Move,
                [DragDropScenario.ObjectToDatabaseFolder] = DragDropEffects.Move,
                [DragDropScenario.TermToTerm] = DragDropEffects.Move,
                [DragDropScenario.TermToAnotherGlossary] = DragDropEffects.Move,
                [DragDropScenario.TermToSameGlossaryFolderInTreeView] = DragDropEffects.Move,
                [DragDropScenario.TermToSameGlossaryFolderInFlatView] = DragDropEffects.Move,
                [DragDropScenario.TermToAnotherGlossaryFolder] = DragDropEffects.Move,
                [DragDropScenario.TermToLinkableObject] = DragDropEffects.Link,
                [DragDropScenario.LinkableObjectToArea] = DragDropEffects.Link,
                [DragDropScenario.LinkableObjectToDomain] = DragDropEffects.Link,
                [DragDropScenario.LinkableObjectToTerm] = DragDropEffects.Link,
                [DragDropScenario.ColumnToLookup] = DragDropEffects.Link,
                [DragDropScenario.FileToStructures] = DragDropEffects.Move,
            };

        /// <summary>
        /// Stores the services and registers the predicates. The predicates close over this
        /// instance and read TargetDBNode and DraggedObject when they are invoked, not when they
        /// are registered.
        /// </summary>
        public DragDropBaseController(
            INavigationController navigationController,
            INavigationDataLayerController navigationDataLayerController,
            IExceptionHandler exceptionHandler,
            IObjectViewer objectViewer,
            IMenuProgressController menuProgressController,
            ILinkingManager linkingManager,
            IUnitOfWork unitOfWork,
            IWorkflowsDataController workflowsDataController,
            ILookupsService lookupsService,
            IDomainUpdatingService domainUpdatingService,
            ITermsUpdatingService termsUpdatingService,
            IMapper mapper,
            IHistoryInserterService historyInserterService,
            IDataProfilingService dataProfilingService,
            IDataProfilingManagerService dataProfilingManagerService,
            IGlossaryMappingService glossaryMappingService)
        {
            this.navigationController = navigationController;
            this.navigationDataLayerController = navigationDataLayerController;
            this.exceptionHandler = exceptionHandler;
            this.objectViewer = objectViewer;
            this.menuProgressController = menuProgressController;
            this.linkingManager = linkingManager;
            this.unitOfWork = unitOfWork;
            this.workflowsDataController = workflowsDataController;
            this.lookupsService = lookupsService;
            this.domainUpdatingService = domainUpdatingService;
            this.termsUpdatingService = termsUpdatingService;
            this.historyInserterService = historyInserterService;
            this.dataProfilingService = dataProfilingService;
            this.dataProfilingManagerService = dataProfilingManagerService;
            this.glossaryMappingService = glossaryMappingService;
            this.mapper = mapper;
            // Runs after every field is assigned, because the linkable-object predicates call
            // navigationDataLayerController.
            InitPredicates();
        }

        /// <summary>
        /// Registers the scenarios that can be decided from the target node and one dragged object.
        /// The ?. checks make each predicate return false on a null target instead of throwing.
        /// </summary>
        private void InitPredicates()
        {
            // ColumnToLookup is a column dropped on a lookup. In a single drag the column only
            // must not already be linked to this lookup. In a multi drag (DraggedObject is null)
            // it must not be linked to any lookup at all. Example: a column with LookupId 7 over
            // lookup 9 passes in a single drag but fails in a multi drag; over lookup 7 it fails
            // in both. A dragged object that is not an ILookupDraggable never passes.
            DragDropScenarioPredicates.Add(DragDropScenario.ColumnToLookup, draggedObject =>
            {
                if (TargetDBNode?.ObjectType == ObjectType.Lookup && draggedObject != null &&
                    draggedObject.ObjectType == ObjectType.Column)
                {
                    if (draggedObject is ILookupDraggable lookup)
                    {
                        if (DraggedObject == null)
                        {
                            return !lookup.LookupId.HasValue;
                        }

                        return lookup.LookupId != TargetDBNode.Id;
                    }
                }

                return false;
            });

            // TermToAnotherGlossary is a term dropped on a glossary node that does not hold it.
            // The term's ContainerId is compared with the glossary node's Id.
            DragDropScenarioPredicates.Add(DragDropScenario.TermToAnotherGlossary, draggedObject =>
                TargetDBNode?.ObjectType == ObjectType.Glossary &&
                draggedObject != null &&
                draggedObject.ObjectType == ObjectType.Term &&
                draggedObject.ContainerId != TargetDBNode.Id);

            // TermToLinkableObject is any term dropped on a node type that IsTermLinkable accepts,
            // with the second argument true. Whether the link already exists is not checked here.
            DragDropScenarioPredicates.Add(DragDropScenario.TermToLinkableObject, draggedObject =>
            {
                if (SharedObjectTypeEnum.IsTermLinkable(TargetDBNode?.ObjectType, true))
                {
                    if (draggedObject == null)
                    {
                        return false;
                    }

                    return draggedObject.ObjectType is ObjectType.Term;
                }
                return false;
            });

            // LinkableObjectToTerm is the reverse direction. The target must be a term, and the
            // dragged type must pass the same IsTermLinkable rule.
            DragDropScenarioPredicates.Add(DragDropScenario.LinkableObjectToTerm, draggedObject =>
            {
                if (TargetDBNode?.ObjectType == ObjectType.Term)
                {
                    return SharedObjectTypeEnum.IsTermLinkable(draggedObject?.ObjectType, true);
                }
                return false;
            });

            // The business-domain class is captured once. The domain and area predicates compare
            // against it together with DomainsHelper.HasLicense.
            var businessDomainClass = SharedDatabaseClassEnum.DatabaseClass.BusinessDomain;

            // AreaToAnotherDomain is an area dropped on a domain that does not already contain it.
            // Without the license, a target domain of the business-domain class is refused before
            // the area is even checked.
            DragDropScenarioPredicates.Add(DragDropScenario.AreaToAnotherDomain, draggedObject =>
            {
                // If databases cant be moved to business domain and user is trying to move it, return
                if (TargetDBNode?.ObjectType == ObjectType.Domain
                    && DomainsHelper.HasLicense is false
                    && TargetDBNode?.ContainerClass == businessDomainClass)
                {
                    return false;
                }


                if (TargetDBNode?.ObjectType == ObjectType.Domain && draggedObject != null &&
                    draggedObject.ObjectType == ObjectType.Area)
                {
                    return draggedObject.ContainerId != TargetDBNode.Id;
                }

                return false;
            });

            // AreaToSameDomain is an area dropped on its own domain. It passes only when the
            // area's parent node is not the domain node, that is, when it is nested under another
            // area. Dropping an area that already sits directly under the domain would change
            // nothing, so it fails.
            DragDropScenarioPredicates.Add(DragDropScenario.AreaToSameDomain, draggedObject =>
            {
                if (TargetDBNode?.ObjectType == ObjectType.Domain && draggedObject != null &&
                    draggedObject.ObjectType == ObjectType.Area &&
                    draggedObject.ContainerId == TargetDBNode.Id)
                {
                    if (draggedObject is AreaDBTreeNode areaNode)
                    {
                        return !(areaNode.ParentNode is DomainDBTreeNode);
                    }
                }

                return false;
            });

            // DomainToAnotherFolder is a domain dropped on a content folder whose ContainerClass
            // differs from the domain's class, which means the domain's class changes. Without the
            // license, moves out of and into the business-domain class are both refused; with it,
            // any differing class passes.
            DragDropScenarioPredicates.Add(DragDropScenario.DomainToAnotherFolder, draggedObject =>
            {
                if (TargetDBNode?.ObjectType == ObjectType.ContentFolder &&
                    draggedObject != null && draggedObject.ObjectType == ObjectType.Domain)
                {
                    if (draggedObject is IDraggableDomain draggableDomain)
                    {
                        if (draggableDomain.Class != TargetDBNode.ContainerClass)
                        {
                            if (DomainsHelper.HasLicense is false
                                && draggableDomain.Class == businessDomainClass)
                            {
                                return false;
                            }

                            return DomainsHelper.HasLicense || TargetDBNode.ContainerClass != businessDomainClass;
                        }
                    }
                }

                return false;
            });

            // LinkableObjectToArea requires the dragged type's support object to mark it as
            // domain-linkable. The area must also not already list an object with the same type
            // and id among its linked objects, so a duplicate link is never offered.
            DragDropScenarioPredicates.Add(DragDropScenario.LinkableObjectToArea, draggedObject =>
            {
                if (TargetDBNode?.ObjectType == ObjectType.Area)
                {
                    if (draggedObject != null && ObjectTypeHelper.GetSupport(draggedObject.ObjectType)?.IsDomainLinkable == true)
                    {
                        return !navigationDataLayerController.GetObjectsLinkedToLinkableContainer(
                                TargetDBNode.ObjectType, TargetDBNode.Id).Any(
                                x => x.LinkedObjectTypeEnum == draggedObject.ObjectType && x.LinkedObjectId == draggedObject.Id);
                    }
                }

                return false;
            });

            // LinkableObjectToDomain applies the same duplicate test to a domain target. Before
            // that it applies the license rule for business-domain targets.
            DragDropScenarioPredicates.Add(DragDropScenario.LinkableObjectToDomain, draggedObject =>
            {
                if (TargetDBNode?.ObjectType == ObjectType.Domain)
                {
                    // If databases cant be moved to business domain and user is trying to move it, return
                    if (DomainsHelper.HasLicense is false
                        && TargetDBNode?.ContainerClass == businessDomainClass)
                    {
                        return false;
                    }


                    if (draggedObject != null && ObjectTypeHelper.GetSupport(draggedObject.ObjectType)?.IsDomainLinkable == true)
                    {
                        return !navigationDataLayerController.GetObjectsLinkedToLinkableContainer(
                                TargetDBNode.ObjectType, TargetDBNode.Id).Any(
                                x => x.LinkedObjectTypeEnum == draggedObject.ObjectType && x.LinkedObjectId == draggedObject.Id);
                    }
                }

                return false;
            });

            // Both database scenarios delegate to the static checks at the end of the class, which
            // can be called without a controller instance.
            DragDropScenarioPredicates.Add(DragDropScenario.ObjectToDatabase, draggedObject =>
                TargetDBNode?.ObjectType == ObjectType.Database && CanMoveObjectToDatabase(draggedObject, TargetDBNode));
            DragDropScenarioPredicates.Add(DragDropScenario.ObjectToDatabaseFolder, draggedObject =>
                TargetDBNode?.ObjectType == ObjectType.DatabaseFolder && CanMoveObjectToDatabaseFolder(draggedObject, TargetDBNode));

            // FileToStructures covers files coming from outside the tree, so DraggedObject and
            // DraggedObjects must both be empty. The target must sit in a non-Excel database
            // container with a real container id. It must also be the database node, a database
            // folder, or a node whose parent's container is a database.
            DragDropScenarioPredicates.Add(DragDropScenario.FileToStructures,
                draggedObject => TargetDBNode?.ContainerObjectType == ObjectType.Database
                                && TargetDBNode?.ContainerClass != SharedDatabaseClassEnum.DatabaseClass.Excel
                                && (TargetDBNode?.ParentNode?.ContainerObjectType == ObjectType.Database ||
                                    TargetDBNode?.ObjectType == ObjectType.Database ||
                                    TargetDBNode?.ObjectType == ObjectType.DatabaseFolder) &&
                                TargetDBNode?.ContainerId != OBJECT_ID_DOES_NOT_EXIST && DraggedObject == null &&
                                DraggedObjects.IsNullOrEmpty());
        }

        /// <summary>
        /// Decides whether TermToTerm applies, where the dragged term becomes a child of the target
        /// term. It fails when the target is already the parent or is the term itself, when the
        /// tree is in flat view, when the target sits in a linkable container, or when the target
        /// descends from the dragged term, which would create a cycle. It takes the tree as an
        /// argument because it needs the current view type.
        /// </summary>
        protected bool ValidateTermToTermScenario(INavigationDraggable draggedObject, MenuTreeList menuTreeList)
        {
            if (TargetDBNode?.ObjectType == ObjectType.Term &&
                draggedObject?.ObjectType == ObjectType.Term &&
                draggedObject is INavigationDraggableWithHierarchicalStructure navigationDraggableWithHierarchicalStructure &&
                (navigationDraggableWithHierarchicalStructure.ParentId != TargetDBNode.Id) &&
                (navigationDraggableWithHierarchicalStructure.Id != TargetDBNode.Id) &&
                menuTreeList.CurrentViewType != ViewType.FlatView && !TargetDBNode.IsInLinkableContainer &&
                !IsDraggingParentOnChild(navigationDraggableWithHierarchicalStructure))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Walks up through consecutive term ancestors of the target and returns true when one of
        /// them has the dragged term as its parent. Example: dragging term 5 onto term 12 whose
        /// chain is 12 → 8 → 5. At 12 the parent id is 8; at 8 the parent id is 5, so it returns
        /// true. The walk stops at the first non-term node.
        /// </summary>
        private bool IsDraggingParentOnChild(
            INavigationDraggableWithHierarchicalStructure navigationDraggableWithHierarchicalStructure)
        {
            var parent = TargetDBNode;
            while (parent?.ParentNode != null)
            {
                if (parent is not { ObjectType: ObjectType.Term })
                    break;

                if (parent?.ParentNode?.Id == navigationDraggableWithHierarchicalStructure?.Id)
                    return true;

                parent = parent?.ParentNode;
            }

            return false;
        }

        /// <summary>
        /// Forgets the target and the chosen scenario. The node is refreshed explicitly before its
        /// reference is dropped, because the CustomDrawRequired setter at the end would find
        /// TargetTreeNode already null and repaint nothing.
        /// </summary>
        public void ClearCachedData()
        {
            Action = null;
            Scenario = null;
            if (CustomDrawRequired)
            {
                TargetTreeNode?.TreeList?.RefreshNode(TargetTreeNode);
            }
            TargetTreeNode = null;
            TargetDBNode = null;
            CustomDrawRequired = false;
        }

        /// <summary>
        /// Forgets all three forms of dragged content. PerformAction calls it after
        /// ClearCachedData, so the next drag starts empty.
        /// </summary>
        public void ClearDraggedObject()
        {
            DraggedObject = null;
            DraggedObjects = null;
            CustomDraggedObjects = null;
        }

        /// <summary>
        /// Picks a scenario for one dragged object by trying the scenarios in enum order and
        /// keeping the first predicate that accepts it. When two predicates could both match, the
        /// enum order decides. Scenario and Action stay unchanged when nothing matches or when the
        /// object is the target itself.
        /// </summary>
        protected void ProcessSingleObjectDragging()
        {
            // This is a reference comparison: dropping a node onto itself picks no scenario.
            if (DraggedObject == TargetDBNode)
            {
                return;
            }

            // A type with no UI support, or one not allowed for dragging, never gets a scenario.
            IObjectTypeUISupport support = ObjectTypeHelper.GetUISupport(DraggedObject.ObjectType);
            if (support == null || !support.IsTypeAllowedForDragging)
            {
                return;
            }

            var targetObjectType = TargetDBNode.ObjectType;

            // Enum.GetValues returns the values sorted by their underlying numeric value, which
            // sets the priority between scenarios.
            foreach (DragDropScenario item in Enum.GetValues(typeof(DragDropScenario)))
            {
                // Scenarios without a registered predicate are skipped here, so they are never
                // chosen by this method.
                if (DragDropScenarioPredicates.ContainsKey(item))
                {
                    if (DragDropScenarioPredicates[item].Invoke(DraggedObject))
                    {
                        Scenario = item;
                        Action = ScenariosEffect[item];
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Picks a scenario for several dragged objects, which must all share one type. For each
        /// scenario in enum order it keeps the objects that the predicate accepts; the first
        /// scenario with at least one accepted object wins, and rejected objects are dropped from
        /// the drag. Example: three columns over a lookup where one already has a lookup leave two
        /// columns in DraggedObjects. If only one column passes, the drag becomes a single-object
        /// drag.
        /// </summary>
        protected void ProcessMultipleObjectsDragging()
        {
            var distinctDraggedObjectTypes = DraggedObjects.Select(x => x.ObjectType).Distinct();
            // Mixed types throw. An empty list gives a distinct count of 0 and throws as well.
            if (distinctDraggedObjectTypes.Count() != 1)
            {
                throw new Exception("Objects passed for dragging have different types");
            }

            var support = ObjectTypeHelper.GetUISupport(distinctDraggedObjectTypes.First());
            if (support == null || !support.IsTypeAllowedForDragging)
            {
                return;
            }

            var targetObjectType = TargetDBNode.ObjectType;

            foreach (DragDropScenario scenario in Enum.GetValues(typeof(DragDropScenario)))
            {
                INavigationDraggable[] draggedObjects = DraggedObjects
                    .Where(x => DragDropScenarioPredicates[scenario].Invoke(x))
                    .ToArray();

                if (draggedObjects.Any())
                {
                    // A single survivor switches the drag to the single-object form, so the
                    // handlers use their singular wording built from DraggedObject.
                    if (draggedObjects.Length == 1)
                    {
                        DraggedObject = draggedObjects.First();
                        DraggedObjects = null;
                        CustomDraggedObjects = null;
                    }
                    else
                    {
                        // Several survivors replace the original list, and the handlers act only
                        // on them.
                        DraggedObjects = draggedObjects;
                    }

                    Scenario = scenario;
                    Action = ScenariosEffect[scenario];
                    return;
                }
            }
        }

        // celem jest wykrycie czy ktokolwiek uwalnia coś na drzewo / optymalizacja
        protected void ProcessFilesDragging()
        {
            // Jeśli nie enabled, zwracam
            if (!DragDropScenarioPredicates[DragDropScenario.FileToStructures].Invoke(DraggedObject))
                return;

            // Only the FileToStructures predicate is consulted. When it fails, Scenario and Action
            // keep their previous values.
            Scenario = DragDropScenario.FileToStructures;
            Action = ScenariosEffect[DragDropScenario.FileToStructures];
        }

        /// <summary>
        /// Runs the handler for the stored Scenario. Afterwards the drop effect is set to None and
        /// the target and dragged state are cleared, whether the handler completed, the user
        /// cancelled, or no scenario was set.
        /// </summary>
        public void PerformAction(DragEventArgs e)
        {
            if (Scenario.HasValue)
            {
                switch (Scenario.Value)
                {
                    case DragDropScenario.TermToTerm:
                        DragDropTermToTerm();
                        break;
                    case DragDropScenario.TermToAnotherGlossary:
                        DragDropTermToAnotherGlossary();
                        break;
                    case DragDropScenario.TermToSameGlossaryFolderInTreeView:
                        DragDropTermToSameGlossaryFolderInTreeView();
                        break;
                    case DragDropScenario.TermToSameGlossaryFolderInFlatView:
                        DragDropTermToSameGlossaryFolderInFlatView();
                        break;
                    case DragDropScenario.TermToAnotherGlossaryFolder:
                        DragDropTermToAnotherGlossaryFolder();
                        break;
                    case DragDropScenario.TermToLinkableObject:
                        DragDropTermToLinkableObject();
                        break;
                    case DragDropScenario.LinkableObjectToTerm:
                        DragDropLinkableObjectToTerm();
                        break;
                    case DragDropScenario.DomainToAnotherFolder:
                        DragDropDomainToAnotherFolder();
                        break;
                    case DragDropScenario.AreaToArea:
                        DragDropAreaToArea();
                        break;
                    case DragDropScenario.AreaToAnotherDomain:
                        DragDropAreaToAnotherDomain();
                        break;
                    case DragDropScenario.AreaToSameDomain:
                        DragDropAreaToSameDomain();
                        break;
                    case DragDropScenario.ColumnToLookup:
                        DragDropLinkableObjectToLookup();
                        break;
                    // Both scenarios share one handler. The target's type and class are passed on
                    // to the linking manager.
                    case DragDropScenario.LinkableObjectToArea:
                    case DragDropScenario.LinkableObjectToDomain:
                        DragDropLinkableObjectToAreaDomain();
                        break;
                    case DragDropScenario.ObjectToDatabase:
                        DragDropObjectToDatabase();
                        break;
                    case DragDropScenario.ObjectToDatabaseFolder:
                        DragDropObjectToDatabaseFolder();
                        break;
                    case DragDropScenario.FileToStructures:
                        DragDropFileToStructures(e);
                        break;
                }
            }

            // Setting None after the handler makes None the result that WinForms reports to the
            // code that started the drag.
            e.Effect = DragDropEffects.None;
            ClearCachedData();
            ClearDraggedObject();
        }

        /// <summary>
        /// File drops run in three stages: validate the dropped paths, import them, then add nodes
        /// to the tree. Each stage ends the chain when it fails.
        /// </summary>
        private void DragDropFileToStructures(DragEventArgs e)
        {
            if (!ValidateDragAndDrop(e, out var dataLakeType, out var importedItems))
                return;

            var importResult = ProcessDragAndDrop(dataLakeType, importedItems);
            // jeśli nie udało się przeczytać pliku brivitro, to nie powinno być updatu UI
            if (importResult == null)
                return;

            // Add things to UI
            AddToUIDragAndDrop(importResult);
        }

        /// <summary>
        /// Reads the files with FilesImporter, then passes the resulting object models to a
        /// DataLakeImportProcessor bound to the target's database container and title. Temporary
        /// files marked DeleteFileAfterImport are removed after a failed read and again after
        /// processing. Returns null when processing reports failure, so the tree is not touched.
        /// </summary>
        private ImportResult ProcessDragAndDrop(DataLakeTypeEnum.DataLakeType? dataLakeType, List<ImportItem> importedItems)
        {
            // Check which files should be processed
            ImportResult importResult = FilesImporter.ImportItems(importedItems, dataLakeType, ObjectType.File,
                BrivitroDesktop.SplashScreenManager, MainForm);

            // When reading fails, the temporary copies of the items marked for deletion are
            // removed here.
            if (!importResult.Success)
            {
                foreach (var importItem in importedItems)
                {
                    if (
                        importItem
                            .DeleteFileAfterImport // Oznacza to, że jeśli plik został pobrany z magazynu chmurowego (np. AWS), to jest usuwany
                    )
                        importItem.DeleteTemporaryFiles();
                }
            }

            // Finally, process the import!
            var dataLakeImportProcessor =
                new DataLakeImportProcessor(TargetDBNode.ContainerId, TargetDBNode.ContainerTitle, ObjectType.File, navigationDataLayerController,
                    historyInserterService, null, BrivitroDesktop.SplashScreenManager,
                    BrivitroDesktop.CustomFieldsSupport);
            // Writes the models under the target's container. A false result makes this method
            // return null below, after the temporary files are cleaned up.
            var resultProcess = dataLakeImportProcessor.ProcessImport(dataLakeType, importResult.ObjectModels, null);

            // Delete temporary files for objects that came from a folder or from AWS bucket
            foreach (var objectModel in importResult.ObjectModels)
            {
                if (objectModel?.ImportItem != null && objectModel.ImportItem.DeleteFileAfterImport)
                    objectModel.ImportItem.DeleteTemporaryFiles();
            }

            // If data lake import went wrong, return null
            if (!resultProcess) return null;

            return importResult;
        }

        private void AddToUIDragAndDrop(ImportResult importResult)
        {
            // Wrap the whole Add To UI progress in begin/endUpdate
            navigationController.BeginUpdate();

            // Only models that have an ObjectId other than 0 and are flagged IsValid get tree
            // nodes.
            var validModelObjects = importResult?.ObjectModels?
                .Where(x => x.ObjectId.HasValue && x.ObjectId != 0 && x.IsValid)?.ToList();

            // Every return path in this method calls EndUpdate to match the BeginUpdate above.
            if (validModelObjects.Count == 0)
            {
                navigationController.EndUpdate();
                return;
            }

            validModelObjects.ForEach(objectModel =>
            {
                // Insert new entries with empty payloads
                navigationController.AddObjectNode(objectModel.ObjectId.Value, ObjectType.File);
            });

            // A single imported file is opened and selected in the target database. Several files
            // open the database's content folder for files instead. Example: dropping three files
            // adds three nodes and then opens the folder.
            if (validModelObjects.Count == 1)
            {
                // Select the newly inserted entry
                ObjectModel firstModel = validModelObjects?.FirstOrDefault();
                if (firstModel == null)
                {
                    GeneralMessageBoxesHandling.Show("Error while importing structures.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    navigationController.EndUpdate();
                    return;
                }

                var objectId = firstModel.ObjectId.Value;
                // Open the database on which drag and drop was performed
                navigationController.OpenObjectNode(TargetDBNode.ContainerId,
                    SharedDatabaseClassEnum.DatabaseClass.Database, objectId, ObjectType.File);
                // Progress is refreshed only while menuProgressController reports the progress
                // display as visible.
                if (menuProgressController.ProgressIsVisible)
                    navigationController.RefreshObjectProgress(objectId, ObjectType.File);
                // End the update progress
                navigationController.EndUpdate();
                return;
            }

            // The folder is opened under the target's database container for the File type.
            navigationController.OpenContentFolderNode(TargetDBNode.ContainerId,
                SharedDatabaseClassEnum.DatabaseClass.Database, ObjectType.File, null, true);

            if (menuProgressController.ProgressIsVisible)
                navigationController.RefreshProgressInTree(true);
            // End the update progress
            navigationController.EndUpdate();
        }

        /// <summary>
        /// Accepts the drop only when it carries file paths that all share one extension, that
        /// extension is recognised by DataLakeTypeDeterminer, and each path can be wrapped in a
        /// LocalFileImportItem without an IOException. Each failure shows its own error box and
        /// returns false. Both out values are initialised first, so they are defined on every
        /// return.
        /// </summary>
        private bool ValidateDragAndDrop(DragEventArgs e, out DataLakeTypeEnum.DataLakeType? dataLakeType, out List<ImportItem> importedItems)
        {
            importedItems = new List<ImportItem>();
            dataLakeType = null;
            // File paths arrive in the standard FileDrop format as a string array.
            var filePaths = (string[])e.Data.GetData(DataFormats.FileDrop);
            List<string> fileExtension = new List<string>();

            if (filePaths.IsNullOrEmpty())
            {
                GeneralMessageBoxesHandling.Show("No file paths detected.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: MainForm);
                return false;
            }

            foreach (string filepath in filePaths)
            {
                fileExtension.Add(Path.GetExtension(filepath));
            }

            // Every extension is compared with the first one. Path.GetExtension keeps the dot and
            // the letter case, and != compares ordinally, so "a.CSV" and "b.csv" count as
            // different.
            if (fileExtension.Any(x => x != fileExtension.FirstOrDefault()))
            {
                GeneralMessageBoxesHandling.Show("Uploaded files must have the same file extension.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: MainForm);
                return false;
            }

            // The type is taken from the first path only, which is enough because the extensions
            // were all checked to match. The exception output is not used.
            dataLakeType = DataLakeTypeDeterminer.DetermineTypeByFileExtension(filePaths.FirstOrDefault(), null, out var exception);
            if (dataLakeType == null)
            {
                GeneralMessageBoxesHandling.Show("We do not support this file extension.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: MainForm);
                return false;
            }

            try
            {
                // LocalFileImportItem is created for each path inside the try, so an IOException
                // from any one path rejects the whole drop.
                importedItems = filePaths.Select(x => new LocalFileImportItem(x)).ToList<ImportItem>();
            }
            catch (IOException)
            {
                GeneralMessageBoxesHandling.Show("Error importing files from paths.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: MainForm);
                return false;
            }

            return true;
        }

        /// <summary>
        /// After one confirmation, links each dragged term to the target object. Each link is
        /// inserted on its own, and a failed insert does not stop the rest. The viewer is told
        /// about new links only when at least one insert succeeded. Each successful link to a
        /// lookup is also reported to the reference-data tracking helper.
        /// </summary>
        private void DragDropTermToLinkableObject()
        {
            // Yield wraps a single object so that one loop handles both drag forms. The same
            // pattern is used in every handler.
            IEnumerable<INavigationDraggable> draggedObjects = DraggedObjects ?? DraggedObject.Yield();
            // Only one of the two interpolations contributes text: the singular type name for a
            // single drag, or "N glossary" followed by the lower-cased menu name of the type for a
            // multi drag.
            bool success = GeneralMessageBoxesHandling.Show(
                $"Are you sure you want to link the selected " +
                $"{(DraggedObject == null ? string.Empty : SharedObjectTypeEnum.TypeToSingleObject(DraggedObject.ObjectType) ?? "")}" +
                $"{(DraggedObjects != null ? $"{DraggedObjects.Count} glossary {SharedObjectTypeEnum.TypeToStringForMenu(DraggedObjects[0].ObjectType).ToLower()}" : string.Empty)}" +
                $" to the <b>{TargetDBNode.DisplayNameWithSchema}</b> {SharedObjectTypeEnum.TypeToSingleObject(TargetDBNode.ObjectType)}?",
                "Linking confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, owner: MainForm).DialogResult == DialogResult.Yes;

            if (!success)
                return;

            bool anySuccess = false;
            foreach (INavigationDraggable draggedObject in draggedObjects)
            {
                // The link holds the term id, the target type as a string and the target id.
                var dataLink = new DataLinkObjectBase(draggedObject.Id, SharedObjectTypeEnum.TypeToString(TargetDBNode.ObjectType), TargetDBNode.Id);
                bool res = glossaryMappingService.InsertDataLink(dataLink);

                if (res && TargetDBNode.ObjectType == ObjectType.Lookup)
                {
                    Brivitro.Tracking.Helpers.Tracking.ReferenceDataTrackingHelper.TrackReferenceDataLink(
                        LookupLinkTypeEnum.TypeToString(LookupLinkTypeEnum.LookupLinkType.EMPTY));
                }

                // Once any insert succeeds, |= keeps anySuccess true.
                anySuccess |= res;
            }

            if (!anySuccess)
                return;

            objectViewer.ObjectsLinkedToTerm();
        }

        /// <summary>
        /// Links dragged objects to the target term. Element-level types must implement
        /// IElementTermDraggable and are linked through their parent object's type and id plus the
        /// element's id and type; an element type without that interface throws. Any other object
        /// is linked by its own type and id. Success handling, tracking and the viewer notification
        /// follow the term-to-object handler.
        /// </summary>
        private void DragDropLinkableObjectToTerm()
        {
            int termId = TargetDBNode.Id;
            IEnumerable<INavigationDraggable> draggedObjects = DraggedObjects ?? DraggedObject.Yield();
            bool success = GeneralMessageBoxesHandling.Show(
                $"Are you sure you want to link the selected " +
                $"{(DraggedObject == null ? string.Empty : SharedObjectTypeEnum.TypeToSingleObject(DraggedObject.ObjectType) ?? "")}" +
                $"{(DraggedObjects != null ? $"{DraggedObjects.Count} {SharedObjectTypeEnum.TypeToStringForMenu(DraggedObjects[0].ObjectType).ToLower()}" : string.Empty)}" +
                $" to the <b>{TargetDBNode.BaseName}</b> {SharedObjectTypeEnum.TypeToSingleObject(TargetDBNode.ObjectType)}?",
                "Linking confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, owner: MainForm).DialogResult == DialogResult.Yes;

            if (!success)
                return;

            bool anySuccess = false;
            foreach (INavigationDraggable draggedObject in draggedObjects)
            {
                // res starts false for each object, so the |= below simply takes the insert
                // result.
                bool res = false;

                // column, key, index, term, m.s.e. x 2
                if (SharedObjectTypeEnum.IsElementTermLinkable(draggedObject.ObjectType))
                {
                    if (draggedObject is not IElementTermDraggable elementTermDraggable)
                        throw new Exception($"The dragged object ({draggedObject.Id}, {draggedObject.ObjectType}) " +
                                        $"should implement the interface {nameof(IElementTermDraggable)}");

                    var dataLink = new DataLinkObjectBase(termId,
                        SharedObjectTypeEnum.TypeToString(elementTermDraggable.ParentObjectTypeForLinking),
                        elementTermDraggable.ParentObjectIdForLinking,
                        elementTermDraggable.ElementIdForLinking,
                        SharedObjectTypeEnum.TypeToString(elementTermDraggable.ElementTypeForLinking));

                    res |= glossaryMappingService.InsertDataLink(dataLink);
                }
                else
                {
                    var dataLink = new DataLinkObjectBase(termId, SharedObjectTypeEnum.TypeToString(draggedObject.ObjectType), draggedObject.Id);
                    res |= glossaryMappingService.InsertDataLink(dataLink);
                }

                // The tracking call checks the dragged object's type here, because in this
                // direction the lookup is the dragged object, not the target.
                if (res && draggedObject.ObjectType == ObjectType.Lookup)
                {
                    Brivitro.Tracking.Helpers.Tracking.ReferenceDataTrackingHelper.TrackReferenceDataLink(
                        LookupLinkTypeEnum.TypeToString(LookupLinkTypeEnum.LookupLinkType.EMPTY));
                }

                anySuccess |= res;
            }

            if (!anySuccess)
                return;

            objectViewer.ObjectsLinkedToTerm();
        }

        /// <summary>
        /// Moves terms into a type folder of another glossary. The folder's CustomInfo must parse
        /// as the new term type id, otherwise the method returns silently. The type is written
        /// first, and only if that succeeds is each term moved to the target glossary. The
        /// glossaries involved, the tree, term progress and the viewer are then refreshed.
        /// </summary>
        private void DragDropTermToAnotherGlossaryFolder()
        {
            if (!int.TryParse(TargetDBNode.CustomInfo?.ToString(), out var newTypeId))
            {
                return;
            }
            var termType = navigationDataLayerController.GetTermTypesObjects()[newTypeId];

            IEnumerable<INavigationDraggable> draggedObjects = DraggedObjects ?? DraggedObject.Yield();
            IEnumerable<int> draggedTermsIds = draggedObjects.Select(x => x.Id);
            bool moveSingle = draggedObjects.IsSingle();
            StringBuilder warningMessage = new StringBuilder();
            warningMessage.Append("Are you sure you want to move the selected " + (moveSingle ? "entry " : $"{draggedObjects.Count()} entries "));

            // Scans all cached term menu objects for one whose parent is among the dragged ids,
            // and uses the result only to add the "with all of its/their children" wording.
            // Example: dragging terms 4 and 9 while term 11 has ParentId 9 adds that wording.
            bool termIsParent = navigationDataLayerController
                .GetTermMenuObjects().Values
                .Any(x => x.ParentId.HasValue && draggedTermsIds.Contains(x.ParentId.Value));
            if (termIsParent)
            {
                warningMessage.Append($"with all of {(moveSingle ? "its" : "their")} children ");
            }
            warningMessage.Append(
                $"to the <b>{TargetDBNode.ParentContainerNode.Title}</b> {SharedObjectTypeEnum.TypeToSingleObject(TargetDBNode.ParentContainerNode.ObjectType)}? ");
            // The folder belongs to the target glossary, so its parent container's title and type
            // are the ones named in the message.
            warningMessage.Append("The type of the " + (draggedObjects.Count() == 1 ? "entry" : "entries") + " will be changed to <b>" + termType.Title + "</b>.");
            var messageResult = GeneralMessageBoxesHandling.Show(
                                                warningMessage.ToString().Replace(Environment.NewLine, "<br>"),
                                                "Moving confirmation",
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question,
                                                owner: MainForm)
                                          .DialogResult;
            if (messageResult != DialogResult.Yes)
                return;

            // A failed type update stops here, before any term is moved.
            if (!termsUpdatingService.UpdateTermsType(draggedObjects.Select(x => x.Id), newTypeId,
                exceptionHandler))
                return;
            // The source glossaries and the target glossary are each reloaded once. Example: terms
            // from glossaries 2 and 3 moved into glossary 5 reload 2, 3 and 5.
            var containerIds = draggedObjects.Select(x => x.ContainerId).Union(TargetDBNode.ContainerId.Yield()).Distinct();

            foreach (INavigationDraggable draggedObject in draggedObjects)
            {
                termsUpdatingService.MoveEntryToGlossary(draggedObject.Id, TargetDBNode.ContainerId, exceptionHandler);
            }

            foreach (int containerId in containerIds)
            {
                navigationDataLayerController.ReloadGlossary(containerId);
            }

            // The tree is reloaded only after the glossary caches above have been refreshed, so it
            // shows the moved terms.
            navigationController.ReloadDataFromDataLayer(true, true, true, true);
            if (menuProgressController.ProgressIsVisible)
            {
                menuProgressController.ReloadProgressDataForTerms(true, false);
                menuProgressController.RefreshProgress(true);
            }
            objectViewer.TermsTypeChanged();
        }

        /// <summary>
        /// Flat view: dropping terms on a type folder of their own glossary only changes their
        /// type. After the database update, the cached menu objects get the new TypeId and icon
        /// directly. Only the opened container is reloaded, not the glossaries.
        /// </summary>
        private void DragDropTermToSameGlossaryFolderInFlatView()
        {
            if (!int.TryParse(TargetDBNode.CustomInfo?.ToString(), out var newTypeId))
            {
                return;
            }
            IEnumerable<INavigationDraggable> draggedObjects = DraggedObjects ?? DraggedObject.Yield();
            var termType = navigationDataLayerController.GetTermTypesObjects()[newTypeId];
            // The `is not { DialogResult: Yes }` pattern also treats a null result from Show as a
            // cancel.
            if (GeneralMessageBoxesHandling.Show(
                    "Are you sure you want to change the type of the selected " + (draggedObjects.Count() == 1 ? "entry" : $"{draggedObjects.Count()} entries") + " to <b>" + termType.Title + "</b>?",
                    "Move the type of " + (draggedObjects.Count() == 1 ? "entry" : "entries"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) is not
                { DialogResult: DialogResult.Yes })
                return;

            // If the database update fails, the cache is left unchanged.
            if (!termsUpdatingService.UpdateTermsType(draggedObjects.Select(x => x.Id), newTypeId,
                exceptionHandler))
                return;

            foreach (TermForMenuObject term in navigationDataLayerController.GetTermMenuObjects()
                         .GetValues(draggedObjects.Select(x => x.Id).ToList()))
            {
                term.TypeId = newTypeId;
                term.TypeIconId = termType.IconId;
            }
            navigationController.ReloadOpenedContainerContent(true, true);
            objectViewer.TermsTypeChanged();
        }

        /// <summary>
        /// Tree view: dropping terms on a folder of their own glossary makes them top-level by
        /// clearing their parent, both in the database and in the cached menu objects. OfType
        /// leaves out dragged objects that are not hierarchical, both from the count and from the
        /// update.
        /// </summary>
        private void DragDropTermToSameGlossaryFolderInTreeView()
        {
            IEnumerable<INavigationDraggableWithHierarchicalStructure> draggedObjects =
                (DraggedObjects ?? DraggedObject.Yield()).OfType<INavigationDraggableWithHierarchicalStructure>();
            if (GeneralMessageBoxesHandling.Show(
                "You are about to change the Glossary hierarchy by moving " + (draggedObjects.Count() == 1 ? "an entry" : $"{draggedObjects.Count()} entries") + ", are you sure?",
                "Move the " + (draggedObjects.Count() == 1 ? "entry" : "entries"),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) is not
                {
                    DialogResult: DialogResult.Yes
                })
                return;

            var menuObjects = navigationDataLayerController.GetTermMenuObjects();
            foreach (var navigationDraggableWithHierarchicalStructure in draggedObjects)
            {
                termsUpdatingService.ChangeTermParent(navigationDraggableWithHierarchicalStructure.Id, null, exceptionHandler);
                // This cache write matches the database change, so the reload below draws the
                // terms at root level without reloading the glossary.
                menuObjects[navigationDraggableWithHierarchicalStructure.Id].ParentId = null;
            }

            navigationController.ReloadDataFromDataLayer(true, true, true, true);
            menuProgressController.RefreshProgressIfVisible(true);
        }

        /// <summary>
        /// Moves terms into another glossary without changing their type. The message mentions
        /// children when any cached term has a dragged term as its parent. Drawing of the main
        /// control is suspended during the tree reload.
        /// </summary>
        private void DragDropTermToAnotherGlossary()
        {
            IEnumerable<INavigationDraggable> draggedObjects = DraggedObjects ?? DraggedObject.Yield();
            IEnumerable<int> draggedTermsIds = draggedObjects.Select(x => x.Id);
            bool moveSingle = draggedObjects.IsSingle();
            StringBuilder warningMessage = new StringBuilder();
            warningMessage.Append("Are you sure you want to move the selected " +
                                  (moveSingle ? "entry " : $"{draggedObjects.Count()} entries "));

            bool termIsParent = navigationDataLayerController
                .GetTermMenuObjects().Values
                .Any(x => x.ParentId.HasValue && draggedTermsIds.Contains(x.ParentId.Value));
            if (termIsParent)
            {
                warningMessage.Append($"with all of {(moveSingle ? "its" : "their")} children ");
            }
            warningMessage.Append($"to the <b>{TargetDBNode.Title}</b> {SharedObjectTypeEnum.TypeToSingleObject(TargetDBNode.ObjectType)}?");
            if (GeneralMessageBoxesHandling.Show(
                warningMessage.ToString().Replace(Environment.NewLine, "<br>"),
                "Moving confirmation",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                owner: MainForm) is not
                {
                    DialogResult: DialogResult.Yes
                })
                return;

            // Container ids are collected before the moves. Example: terms from glossary 2 dropped
            // on glossary 5 reload both 2 and 5.
            var containerIds = draggedObjects.Select(x => x.ContainerId).Union(TargetDBNode.ContainerId.Yield()).Distinct();

            foreach (var draggedObject in draggedObjects)
            {
                termsUpdatingService.MoveEntryToGlossary(draggedObject.Id, TargetDBNode.ContainerId, exceptionHandler);
            }
            foreach (int containerId in containerIds)
            {
                navigationDataLayerController.ReloadGlossary(containerId);
            }

            // ResumeDrawing below runs only when this call actually suspended drawing.
            var temp = MainControl.SuspendDrawing();
            navigationController.ReloadDataFromDataLayer(true, true, true, true);
            if (menuProgressController.ProgressIsVisible)
            {
                menuProgressController.ReloadProgressDataForTerms(true, false);
                menuProgressController.RefreshProgress(true);
            }
            if (temp)
                MainControl.ResumeDrawing();
        }

        /// <summary>
        /// TermToTerm: re-parents each dragged hierarchical term under the target term, then
        /// reloads every glossary involved. Cycles and no-op moves were excluded by
        /// ValidateTermToTermScenario.
        /// </summary>
        private void DragDropTermToTerm()
        {
            var draggedObjects = (DraggedObjects ?? DraggedObject.Yield()).OfType<INavigationDraggableWithHierarchicalStructure>();
            if (GeneralMessageBoxesHandling.Show(
                "You are about to change the Glossary hierarchy by moving " + (draggedObjects.Count() == 1 ? "an entry" : $"{draggedObjects.Count()} entries") + ", are you sure?",
                "Move the " + (draggedObjects.Count() == 1 ? "entry" : "entries"),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) is not
                {
                    DialogResult: DialogResult.Yes
                })
                return;

            IEnumerable<int> containerIds = draggedObjects.Select(x => x.ContainerId).Union(TargetDBNode.ContainerId.Yield()).Distinct();

            foreach (var draggedObject in draggedObjects)
            {
                termsUpdatingService.ChangeTermParent(draggedObject.Id, TargetDBNode.Id, exceptionHandler);
            }
            foreach (int containerId in containerIds)
            {
                navigationDataLayerController.ReloadGlossary(containerId);
            }

            var temp = MainControl.SuspendDrawing();
            navigationController.ReloadDataFromDataLayer(true, true, true, true);
            if (menuProgressController.ProgressIsVisible)
            {
                menuProgressController.ReloadProgressDataForTerms(true, false);
                menuProgressController.RefreshProgress(true);
            }
            if (temp)
                MainControl.ResumeDrawing();
        }

        /// <summary>
        /// Moves objects into the database that owns the target folder. For each object whose
        /// database update succeeds, its menu object's progress values are copied aside, the object
        /// is reloaded from the data layer, and the saved progress is copied back. All links are
        /// then reloaded once, followed by the opened container, the tree and the progress.
        /// </summary>
        private void DragDropObjectToDatabaseFolder()
        {
            IEnumerable<INavigationDraggable> draggedObjects = DraggedObjects ?? DraggedObject.Yield();

            if (GeneralMessageBoxesHandling.Show(
                $"Are you sure you want to move the selected " +
                $"{(DraggedObject == null ? string.Empty : SharedObjectTypeEnum.TypeToSingleObject(DraggedObject.ObjectType) ?? "")}" +
                $"{(DraggedObjects != null ? $"{DraggedObjects.Count} {SharedObjectTypeEnum.TypeToStringForMenu(DraggedObjects[0].ObjectType).ToLower()}" : string.Empty)}" +
                $" to the <b>{TargetDBNode.ContainerTitle}</b> {SharedObjectTypeEnum.TypeToSingleObject(TargetDBNode.ContainerObjectType)}?",
                "Moving confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, owner: MainForm).DialogResult is not DialogResult.Yes)
                return;

            foreach (INavigationDraggable draggedObject in draggedObjects)
            {
                // Objects whose type UpdateObjectDatabase does not handle, or whose update fails,
                // are skipped without a message.
                if (UpdateObjectDatabase(draggedObject))
                {
                    // The temporary menu object only carries the progress values across the
                    // reload.
                    ObjectForMenuObject objectCopy = new ObjectForMenuObject();
                    objectCopy.CopyNodeProgress(navigationDataLayerController.GetMenuObject(draggedObject.Id,
                        draggedObject.ObjectType));
                    navigationDataLayerController.ReloadObjectInDataLayer(draggedObject.Id, draggedObject.ObjectType);
                    navigationDataLayerController.GetMenuObject(draggedObject.Id, draggedObject.ObjectType)
                        .CopyNodeProgress(objectCopy);
                }
            }

            navigationDataLayerController.ReloadAllLinks();

            navigationController.ReloadOpenedContainerContent(true, true);
            navigationController.ReloadDataFromDataLayer(true, true, true, true);
            menuProgressController.RefreshProgressIfVisible(true);
        }

        /// <summary>
        /// Same flow as the folder variant, with the database node itself as the target and no
        /// reload of the opened container.
        /// </summary>
        private void DragDropObjectToDatabase()
        {
            IEnumerable<INavigationDraggable> draggedObjects = DraggedObjects ?? DraggedObject.Yield();

            if (GeneralMessageBoxesHandling.Show(
                $"Are you sure you want to move the selected " +
                $"{(DraggedObject == null ? string.Empty : SharedObjectTypeEnum.TypeToSingleObject(DraggedObject.ObjectType) ?? "")}" +
                $"{(DraggedObjects != null ? $"{DraggedObjects.Count} {SharedObjectTypeEnum.TypeToStringForMenu(DraggedObjects[0].ObjectType).ToLower()}" : string.Empty)}" +
                $" to the <b>{TargetDBNode.Title}</b> {SharedObjectTypeEnum.TypeToSingleObject(TargetDBNode.ObjectType)}?",
                "Moving confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, owner: MainForm).DialogResult is not DialogResult.Yes)
                return;

            foreach (INavigationDraggable draggedObject in draggedObjects)
            {
                if (UpdateObjectDatabase(draggedObject))
                {
                    ObjectForMenuObject objectCopy = new ObjectForMenuObject();
                    objectCopy.CopyNodeProgress(navigationDataLayerController.GetMenuObject(draggedObject.Id,
                        draggedObject.ObjectType));
                    navigationDataLayerController.ReloadObjectInDataLayer(draggedObject.Id, draggedObject.ObjectType);
                    navigationDataLayerController.GetMenuObject(draggedObject.Id, draggedObject.ObjectType)
                        .CopyNodeProgress(objectCopy);
                }
            }

            navigationDataLayerController.ReloadAllLinks();

            navigationController.ReloadDataFromDataLayer(true, true, true, true);
            menuProgressController.RefreshProgressIfVisible(true);
        }

        /// <summary>
        /// Picks the repository by type family and writes the target's ContainerId as the object's
        /// new database. Procedure-like, table-like and report-like types are checked first, then
        /// lookups and linked sources. Any other type returns false.
        /// </summary>
        private bool UpdateObjectDatabase(INavigationDraggable navigationDraggable)
        {
            var databaseId = TargetDBNode.ContainerId;

            if (SharedObjectTypeEnum.IsProcedureLikeObject(navigationDraggable.ObjectType))
                return unitOfWork.Procedure.UpdateProcedureDatabase(navigationDraggable.Id, databaseId, exceptionHandler);
            if (SharedObjectTypeEnum.IsTableLikeObject(navigationDraggable.ObjectType))
                return unitOfWork.Table.UpdateTableDatabase(navigationDraggable.Id, databaseId, exceptionHandler);
            if (SharedObjectTypeEnum.IsReportLikeObject(navigationDraggable.ObjectType))
                return unitOfWork.Report.UpdateReportDatabase(navigationDraggable.Id, databaseId, exceptionHandler);

            switch (navigationDraggable.ObjectType)
            {
                case ObjectType.Lookup:
                    // The lookups service takes a sequence of ids, so the single id is wrapped
                    // with Yield.
                    return lookupsService.UpdateLookupsDatabase(navigationDraggable.Id.Yield(), databaseId, exceptionHandler);
                case ObjectType.LinkedSource:
                    return unitOfWork.LinkedSources.UpdateLinkedSourceDatabase(navigationDraggable.Id, databaseId, exceptionHandler);
            }

            return false;
        }

        /// <summary>
        /// Changes the class of the dragged domains to the target folder's class.
        /// GetManualTypeIdentificator gives the type string written to the database and to the
        /// cached menu objects. With no default workflow status for the target class, an error box
        /// is shown and nothing changes. When the workflows differ, the domains and all their areas
        /// also get that default status.
        /// </summary>
        private void DragDropDomainToAnotherFolder()
        {
            string newType = SharedDatabaseClassEnum.GetManualTypeIdentificator(TargetDBNode?.Class);
            IEnumerable<INavigationDraggable> draggedObjects = DraggedObjects ?? DraggedObject.Yield();

            SharedDatabaseClassEnum.DatabaseClass? newClass = TargetDBNode.Class;

            StringBuilder changeTypeConfirmMessage = new StringBuilder();
            changeTypeConfirmMessage.Append("Are you sure you want to change the type of selected " +
                $"{(DraggedObject == null ? string.Empty : SharedObjectTypeEnum.TypeToSingleObject(DraggedObject.ObjectType) ?? "")}" +
                $"{(DraggedObjects != null ? $"{DraggedObjects.Count} {SharedObjectTypeEnum.TypeToStringForMenu(DraggedObjects[0].ObjectType).ToLower()}" : string.Empty)} to {SharedDatabaseClassEnum.TypeToStringForDisplay(newClass).ToLower()}?");

            // Compares the workflows of the Business and Domain classes for the Domain type. The
            // result decides whether the message warns about statuses and whether statuses are
            // reset below.
            var sameWorkflows =
                CheckDomainsWorkflowCompatibility(SharedDatabaseClassEnum.DatabaseClass.Business,
                    SharedDatabaseClassEnum.DatabaseClass.Domain, SharedObjectTypeEnum.ObjectType.Domain);

            var defaultWorkflowStatus = workflowsDataController
                .GetDefaultStatusForTypeOrClass(SharedObjectTypeEnum.ObjectType.Domain, newClass);
            if (defaultWorkflowStatus is null)
            {
                ShowErrorMessageWhenNoWorkflow();
                return;
            }

            if (!sameWorkflows)
            {
                var defaultStatusName = defaultWorkflowStatus.Name;
                changeTypeConfirmMessage.Append($" Workflows for these objects differ, statuses of dragged objects will be changed to <b>{defaultStatusName}</b>");
            }

            if (GeneralMessageBoxesHandling.Show(changeTypeConfirmMessage.ToString().Replace(Environment.NewLine, "<br>"),
                "Changing confirmation",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                owner: MainForm).DialogResult is not DialogResult.Yes)
                return;

            // The ids are materialised once for the type update.
            var draggedObjectsIds = draggedObjects.Select(x => x.Id).ToArray();

            //update classes
            domainUpdatingService.UpdateDomainsType(draggedObjectsIds, newType);
            var domainsMenuObjects = navigationDataLayerController.GetDomainMenuObjects();

            // With the same workflow, only Type changes on each cached domain and its areas.
            // Otherwise the domains' and areas' statuses are also written to the database, and the
            // cache gets both Type and WorkflowStatusId.
            if (sameWorkflows)
            {
                foreach (var domain in draggedObjects)
                {
                    domainsMenuObjects[domain.Id].Type = newType;

                    foreach (var area in navigationDataLayerController.GetAreasByDomainId(domain.Id))
                        area.Type = newType;
                }
            }
            else
            {
                // The target class's default status is used for the domains and for every area
                // under them.
                var newWorkflowStatusId = defaultWorkflowStatus.WorkflowStatusId;

                unitOfWork.Domain.UpdateDomainsWorkflowStatus(draggedObjects.Select(x => x.Id).ToList(), newWorkflowStatusId);

                foreach (var domain in draggedObjects)
                {
                    unitOfWork.Area.UpdateAreasWorkflowStatus(domain.Id, newWorkflowStatusId);

                    domainsMenuObjects[domain.Id].Type = newType;
                    domainsMenuObjects[domain.Id].WorkflowStatusId = newWorkflowStatusId;

                    foreach (var area in navigationDataLayerController.GetAreasByDomainId(domain.Id))
                    {
                        area.Type = newType;
                        area.WorkflowStatusId = newWorkflowStatusId;
                    }
                }
            }

            navigationController.ReloadDataFromDataLayer(true, true, true, true);
            menuProgressController.RefreshProgressIfVisible(true);

            objectViewer.DomainTypeChanged();
        }

        /// <summary>
        /// Returns true only when both classes map to a workflow and the two ids are equal, so a
        /// class without a workflow counts as different. Example: ids 3 and 3 give true; 3 and null
        /// give false, which makes callers reset statuses.
        /// </summary>
        private bool CheckDomainsWorkflowCompatibility(SharedDatabaseClassEnum.DatabaseClass existingClass,
            SharedDatabaseClassEnum.DatabaseClass newClass, SharedObjectTypeEnum.ObjectType objectType)
        {
            var existingWorkflowId =
                workflowsDataController.GetWorkflowIdByType(
                    WorkflowCategoryTypeEnum.GetTypeByObjectTypeOrClass(objectType, existingClass));
            var newWorkflowId =
                workflowsDataController.GetWorkflowIdByType(
                    WorkflowCategoryTypeEnum.GetTypeByObjectTypeOrClass(objectType, newClass));

            return existingWorkflowId.HasValue && newWorkflowId.HasValue && existingWorkflowId.Value == newWorkflowId.Value;
        }

        /// <summary>
        /// ColumnToLookup handler. For a single column, LookupsHelper.ProceedLinkingColumnToLookup
        /// must allow the link, and then LinkLookupToColumnForm opens for the column, the lookup
        /// and the lookup's database; the viewer is notified only when that dialog returns OK. For
        /// several columns, AddLinksToLookupForm opens with all their ids, and the viewer is
        /// notified whatever the dialog result.
        /// </summary>
        private void DragDropLinkableObjectToLookup()
        {
            // obecność DraggedObject --> link bezpośredni Column
            var targetId = TargetDBNode.Id;
            var targetDatabaseId = TargetDBNode.ContainerId;
            var tagetDatabaseName = TargetDBNode.BaseName;
            string tableDescriptionPlain = (this.TargetDBNode as MenuObjectDBTreeNode)?.DescriptionPlain;

            if (DraggedObject != null)
            {
                var draggedColumnLookup = DraggedObject as ILookupDraggable;

                // Else, perform default drag & drop action 
                if (!LookupsHelper.ProceedLinkingColumnToLookup(draggedColumnLookup, targetId, tagetDatabaseName))
                    return;

                using (var form = new LinkLookupToColumnForm(lookupsService, dataProfilingService, dataProfilingManagerService, mapper))
                {
                    form.SetParameters(draggedColumnLookup.Id, targetId, targetDatabaseId);
                    // The dialog is shown only if the form is still undisposed after
                    // SetParameters.
                    if (!form.IsDisposed && form.ShowDialog() == DialogResult.OK)
                    {
                        objectViewer?.ColumnLinkedToLookup();
                    }
                }
            }
            else
            {
                using (var form = new AddLinksToLookupForm(dataProfilingService, dataProfilingManagerService))
                {
                    form.SetParameters(targetId, DraggedObjects.Select(x => x.Id));
                    if (!form.IsDisposed)
                    {
                        form.ShowDialog();
                    }

                    objectViewer?.ColumnLinkedToLookup();
                }
            }
        }

        /// <summary>
        /// After confirmation, links the dragged objects to an area or a domain through the linking
        /// manager. It passes the target's id, type and class along with each object's id and type
        /// string. When an update occurs, permission caches are recalculated in the background,
        /// then the opened container, the target's progress and the viewer's list of linked objects
        /// are refreshed.
        /// </summary>
        private void DragDropLinkableObjectToAreaDomain()
        {
            if (GeneralMessageBoxesHandling.Show(
                $"Are you sure you want to link the selected " +
                $"{(DraggedObject == null ? string.Empty : SharedObjectTypeEnum.TypeToSingleObject(DraggedObject.ObjectType) ?? "")}" +
                $"{(DraggedObjects != null ? $"{DraggedObjects.Count} {SharedObjectTypeEnum.TypeToStringForMenu(DraggedObjects[0].ObjectType).ToLower()}" : string.Empty)}" +
                $" to the <b>{TargetDBNode.BaseName}</b> {SharedObjectTypeEnum.TypeToSingleObject(TargetDBNode.ObjectType)}?",
                "Linking confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, owner: MainForm).DialogResult is not DialogResult.Yes)
                return;


            // Stays null when neither form of dragged content is set.
            ObjectWithIdAndType[] draggedObjects = null;
            if (DraggedObject != null)
            {
                draggedObjects = new[] { new ObjectWithIdAndType(DraggedObject.Id, DraggedObject.ObjectType.TypeToString()) };
            }
            else if (DraggedObjects != null)
            {
                draggedObjects = DraggedObjects.Select(x => new ObjectWithIdAndType(x.Id, x.ObjectType.TypeToString())).ToArray();
            }

            bool updateOccurred = linkingManager.LinkObjects(TargetDBNode.Id, TargetDBNode.ObjectType,
                TargetDBNode.Class, draggedObjects);
            if (!updateOccurred)
            {
                return;
            }

            // These recalculation tasks are started and not awaited, so the UI refresh below does
            // not wait for them.
            _ = new RecalculationPermissionsService(StaticData.ConcurrentUnitOfWorkFactory)
                .RecalculateCacheForDomainsAndAreasAsync(CancellationToken.None);
            _ = new RecalculationPermissionsService(StaticData.ConcurrentUnitOfWorkFactory)
                .RecalculateCacheForDatabasesAsync(CancellationToken.None);
            navigationController.ReloadOpenedContainerContent(true, true);
            if (menuProgressController.ProgressIsVisible)
                navigationController.RefreshObjectProgress(TargetDBNode.Id, TargetDBNode.ObjectType);

            objectViewer.RefreshLinkableContainerLinkedObjects();
        }

        /// <summary>
        /// Makes the dragged area top-level in its own domain by clearing ParentAreaId in the
        /// repository and saving. A missing area or a failed save goes to the exception handler and
        /// leaves the tree unchanged. The cached node's ParentId is cleared only after the save
        /// succeeds.
        /// </summary>
        private void DragDropAreaToSameDomain()
        {
            // drag and drop within same domain -> just need to update parent id
            AreaDBTreeNode draggedNode = DraggedObject as AreaDBTreeNode;
            if (GeneralMessageBoxesHandling.Show(
                  $"You are about to change the <b>{TargetDBNode.BaseName}</b> {SharedObjectTypeEnum.TypeToSingleObject(TargetDBNode.ObjectType)} " +
                $"hierarchy by moving the <b>{draggedNode.Title}</b> area, are you sure?",
                  "Move the area",
                  MessageBoxButtons.YesNo,
                  MessageBoxIcon.Question).DialogResult is not DialogResult.Yes)
                return;

            try
            {
                var area = unitOfWork.Area.Get(draggedNode.Id);
                if (area == null)
                    throw new Exception("The area was not found in the repository. Refresh data and try again.");
                area.ParentAreaId = null;
                unitOfWork.Area.Update(area);
                unitOfWork.Save();
            }
            catch (Exception exc)
            {
                exceptionHandler.Handle(exc, "Error while updating area's parent:");
                return;
            }

            // The cache is updated so that the reload below places the area directly under the
            // domain.
            draggedNode.ParentId = null;

            navigationController.ReloadDataFromDataLayer(true, true, true, true);
            menuProgressController.RefreshProgressIfVisible(true);
        }

        /// <summary>
        /// Moves an area with all its descendants to another domain. The dragged area is first
        /// detached from any parent area. Then every id is moved to the new domain, statuses are
        /// reset when the workflows differ, and the cached subtree is updated. If the area's class
        /// is neither DataMart nor BusinessLine, the method ends before the confirmation and
        /// without a message.
        /// </summary>
        private void DragDropAreaToAnotherDomain()
        {
            // needed values
            int newDomainId = TargetDBNode.Id;
            AreaDBTreeNode draggedNode = DraggedObject as AreaDBTreeNode;
            // all ids for update - dragged node and all it's children
            List<int> areasIds = draggedNode.GetAllAreasIds();
            // workflow stuff
            StringBuilder changeTypeConfirmMessage = new StringBuilder();
            changeTypeConfirmMessage.Append("Are you sure you want to move the selected " +
                $"{SharedObjectTypeEnum.TypeToSingleObject(DraggedObject.ObjectType)} ");
            // A count above 1 means the dragged area has descendants, which adds the "with all of
            // its children" wording.
            if (areasIds.Count > 1)
                changeTypeConfirmMessage.Append("with all of its children ");
            changeTypeConfirmMessage.Append($"to the <b>{TargetDBNode.BaseName}</b> {SharedObjectTypeEnum.TypeToSingleObject(TargetDBNode.ObjectType)}?");

            // moving an area between a domain and a business domain changes the type of the moved area(s)
            bool typeChanged =
                (draggedNode.Class == SharedDatabaseClassEnum.DatabaseClass.BusinessLine &&
                 TargetDBNode.Class == SharedDatabaseClassEnum.DatabaseClass.Domain) ||
                (draggedNode.Class == SharedDatabaseClassEnum.DatabaseClass.DataMart &&
                 TargetDBNode.Class == SharedDatabaseClassEnum.DatabaseClass.Business);

            // Compares the workflow of the dragged area's container class with that of the target
            // domain's class.
            bool sameWorkflows = CheckDomainsWorkflowCompatibility(draggedNode.ContainerClass, TargetDBNode.Class.Value,
                SharedObjectTypeEnum.ObjectType.Domain);

            var defaultWorkflowStatus = workflowsDataController
                .GetDefaultStatusForTypeOrClass(SharedObjectTypeEnum.ObjectType.Domain, TargetDBNode.Class);
            if (defaultWorkflowStatus is null)
            {
                ShowErrorMessageWhenNoWorkflow();
                return;
            }

            // DataMart becomes BusinessLine and BusinessLine becomes DataMart. newType only feeds
            // the confirmation text shown when typeChanged is true.
            SharedDatabaseClassEnum.DatabaseClass newType;
            switch (draggedNode.Class)
            {
                case SharedDatabaseClassEnum.DatabaseClass.DataMart:
                    newType = SharedDatabaseClassEnum.DatabaseClass.BusinessLine;
                    break;
                case SharedDatabaseClassEnum.DatabaseClass.BusinessLine:
                    newType = SharedDatabaseClassEnum.DatabaseClass.DataMart;
                    break;
                default:
                    return;
            }

            // The workflow warning is added only together with a type change.
            if (typeChanged)
            {
                changeTypeConfirmMessage.AppendLine($" The type of moved {(areasIds.Count > 1 ? "areas" : "area")} " +
                    $"will be changed to {SharedDatabaseClassEnum.TypeToStringForDisplay(newType).ToLower()}.");
                if (!sameWorkflows)
                {
                    var defaultStatusName = defaultWorkflowStatus.Name;
                    changeTypeConfirmMessage.Append($"Workflows for these objects differ, statuses of dragged objects will be changed to <b>{defaultStatusName}</b>");
                }
            }

            // if workflow are different -> alert and confirm

            if (GeneralMessageBoxesHandling.Show(
                changeTypeConfirmMessage.ToString().Replace(Environment.NewLine, "<br>"),
                "Moving confirmation",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, owner: MainForm).DialogResult
                is not DialogResult.Yes)
                return;

            // remove the link between the dragged area and it's parent (if it's in the same domain or other type area)
            bool updateOk = true;
            // Only an area nested under another area has a parent link to remove. A top-level area
            // goes straight to the domain move.
            if (draggedNode.ParentNode is AreaDBTreeNode)
            {
                try
                {
                    var area = unitOfWork.Area.Get(draggedNode.Id);
                    if (area == null)
                        throw new Exception("The area was not found in the repository. Refresh data and try again.");
                    area.ParentAreaId = null;
                    unitOfWork.Area.Update(area);
                    unitOfWork.Save();
                }
                catch (Exception exc)
                {
                    exceptionHandler.Handle(exc, "Error while updating area's parent:");
                    return;
                }
            }

            if (!updateOk)
            {
                return;
            }
            else
            {
                // remove the link from object menu
                draggedNode.ParentId = null;

                try
                {
                    // Moves the area with all its descendants, then applies the default status of
                    // the target domain's class when the workflows differ.
                    unitOfWork.Area.UpdateAreasDomain(areasIds, newDomainId);
                    updateOk = true;
                    // The permission caches for domains and areas with their ancestors are
                    // recalculated in the background, not awaited.
                    _ = new RecalculationPermissionsService(StaticData.ConcurrentUnitOfWorkFactory)
                                .RecalculateCacheForDomainsAndAreasWithAncestorsAsync(CancellationToken.None);
                    // update workflow statuses
                    if (!sameWorkflows)
                        unitOfWork.Area.UpdateAreasWorkflowStatus(areasIds, defaultWorkflowStatus.WorkflowStatusId);
                }
                catch (Exception exc)
                {
                    exceptionHandler.Handle(exc, "Error while moving areas to domain:");
                    updateOk = false;
                }

                if (!updateOk)
                    return;
                // Updates the cached area subtree with the new domain and, when the workflows
                // differ, the new status. The tree is reloaded only if the cache reports a change.
                if (
                    navigationDataLayerController.UpdateAreaAndAllItsChilds(draggedNode.Id, newDomainId,
                        sameWorkflows ? null : defaultWorkflowStatus.WorkflowStatusId))
                {
                    navigationController.ReloadDataFromDataLayer(true, true, true, true);
                }
                menuProgressController.RefreshProgressIfVisible(true);
            }
        }

        /// <summary>
        /// Nests the dragged area under the target area, which may belong to another domain or have
        /// another class. Parent and domain are written on the dragged area first. Descendants are
        /// moved to the target's domain only when the domain changes and there are descendants.
        /// When the two classes use different workflows, the statuses of the whole subtree are
        /// reset.
        /// </summary>
        private void DragDropAreaToArea()
        {
            AreaDBTreeNode draggedNode = DraggedObject as AreaDBTreeNode;
            List<int> areasIds = draggedNode.GetAllAreasIds();

            StringBuilder changeTypeConfirmMessage = new StringBuilder();
            changeTypeConfirmMessage.Append($"Are you sure you want to move the selected {SharedObjectTypeEnum.TypeToSingleObject(DraggedObject.ObjectType)} ");
            if (areasIds.Count > 1)
                changeTypeConfirmMessage.Append("with all of its children ");
            changeTypeConfirmMessage.Append($"to the <b>{TargetDBNode.BaseName}</b> {SharedObjectTypeEnum.TypeToSingleObject(TargetDBNode.ObjectType)}?");

            // containerChanged compares domains; typeChanged compares area classes. Both change
            // the wording of the message, and containerChanged also triggers the descendants'
            // domain update.
            bool containerChanged = draggedNode.ContainerId != TargetDBNode.ContainerId;
            var newDomainName = TargetDBNode.ContainerTitle;

            bool typeChanged = draggedNode.Class != TargetDBNode.Class;
            var targetClass = TargetDBNode.Class;
            bool sameWorkflows = CheckDomainsWorkflowCompatibility(draggedNode.Class.Value, TargetDBNode.Class.Value,
                SharedObjectTypeEnum.ObjectType.Area);

            var defaultWorkflowStatus = workflowsDataController
                .GetDefaultStatusForTypeOrClass(SharedObjectTypeEnum.ObjectType.Area, TargetDBNode.Class);
            if (defaultWorkflowStatus is null)
            {
                ShowErrorMessageWhenNoWorkflow();
                return;
            }

            // Builds the extra sentence. Example: one area moved to another domain with a
            // different class and workflow reads "The area will be moved to the <b>X</b> … and its
            // type will be changed to …. Workflows … differ …." When only the class changes, "'s"
            // is appended, giving "The area's type will be changed to …".
            if (containerChanged || typeChanged)
            {
                changeTypeConfirmMessage.Append(Environment.NewLine);
                changeTypeConfirmMessage.Append($"The {(areasIds.Count > 1 ? "areas" : "area")}");

                if (containerChanged)
                {
                    changeTypeConfirmMessage.Append($" will be moved to the <b>{newDomainName}</b> {SharedObjectTypeEnum.TypeToSingleObject(TargetDBNode.ContainerObjectType)}");
                }

                if (typeChanged)
                {
                    if (containerChanged)
                        changeTypeConfirmMessage.Append($" and {(areasIds.Count > 1 ? "their" : "its")}");
                    else
                        changeTypeConfirmMessage.Append($"{(areasIds.Count > 1 ? "'" : "'s")}");

                    changeTypeConfirmMessage.Append($" type will be changed to {SharedDatabaseClassEnum.TypeToStringForDisplay(targetClass).ToLower()}");
                    if (!sameWorkflows)
                    {
                        var defaultStatusName = defaultWorkflowStatus.Name;
                        changeTypeConfirmMessage.Append($". Workflows for these objects differ, statuses of dragged objects will be changed to <b>{defaultStatusName}</b>");
                    }
                }

                changeTypeConfirmMessage.Append('.');
            }

            if (GeneralMessageBoxesHandling.Show(
                changeTypeConfirmMessage.ToString().Replace(Environment.NewLine, "<br>"),
                "Moving confirmation",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                owner: MainForm).DialogResult is not DialogResult.Yes)
                return;

            // Read once so that the repository update and the cache update use the same status.
            var newWorkflowStatusId = defaultWorkflowStatus.WorkflowStatusId;

            try
            {
                var draggedArea = unitOfWork.Area.Get(draggedNode.Id);
                if (draggedArea == null)
                    throw new Exception("The dragged area was not found in the repository. Refresh data and try again.");
                var targetArea = unitOfWork.Area.Get(TargetDBNode.Id);
                if (targetArea == null)
                    throw new Exception("The target area was not found in the repository. Refresh data and try again.");
                // The target area becomes the parent, and the domain is copied from the target
                // area's repository record rather than from the tree node.
                draggedArea.ParentAreaId = TargetDBNode.Id;
                draggedArea.DomainId = targetArea.DomainId;

                unitOfWork.Area.Update(draggedArea);
                unitOfWork.Save();

                // update domain
                if (containerChanged && areasIds.Count > 1)
                {
                    // Descendants need a separate domain update. The dragged area itself already
                    // received the new domain above.
                    unitOfWork.Area.UpdateAreasDomain(areasIds, targetArea.DomainId);
                }

                // update workflow if needed
                if (!sameWorkflows)
                {
                    // The subtree ids here come from the data layer cache, starting at the dragged
                    // area.
                    unitOfWork.Area.UpdateAreasWorkflowStatus(
                        navigationDataLayerController.GetAreaWithAllChildsIds(draggedArea.AreaId),
                        newWorkflowStatusId);
                }
            }
            catch (Exception exc)
            {
                exceptionHandler.Handle(exc, "Error while updating area's parent:");
                return;
            }

            // The cache is changed only after the repository writes succeed.
            draggedNode.ParentId = TargetDBNode.Id;

            if (navigationDataLayerController.UpdateAreaAndAllItsChilds(draggedNode.Id, TargetDBNode.ContainerId,
                    sameWorkflows ? null : newWorkflowStatusId))
            {
                navigationController.ReloadDataFromDataLayer(true, true, true, true);
            }
            menuProgressController.RefreshProgressIfVisible(true);
        }

        /// <summary>
        /// Shared error box for handlers that find no default workflow status for the target type
        /// or class.
        /// </summary>
        public void ShowErrorMessageWhenNoWorkflow() => GeneralMessageBoxesHandling.Show(
            "Workflow not exists for target object type",
            "Workflow not exist",
            MessageBoxButtons.OK,
            MessageBoxIcon.Error,
            owner: MainForm);

        /// <summary>
        /// Rule for ObjectToDatabase. It needs a non-null object and a database target, the dragged
        /// object must not itself be a database, the target class must allow the type, and the
        /// object must not already be in that database. For linked sources and table-like,
        /// procedure-like or report-like types, the object must also have Web as its source. Such
        /// types must implement INavigationDraggableWithSource, otherwise it throws. Any other type
        /// that passes the earlier checks is allowed.
        /// </summary>
        internal static bool CanMoveObjectToDatabase(INavigationDraggable draggedObject, DBTreeNode targetDBNode)
        {
            if (draggedObject == null || targetDBNode == null)
            {
                return false;
            }

            if (targetDBNode.ObjectType != ObjectType.Database || draggedObject.ObjectType == ObjectType.Database)
            {
                return false;
            }

            if (!SharedDatabaseClassEnum.MayContainObject(targetDBNode.Class, draggedObject.ObjectType))
            {
                return false;
            }

            // Example: a table whose ContainerId is 4, dragged over a database node whose
            // ContainerId is 4, returns false because nothing would move.
            if (draggedObject.ContainerId == targetDBNode.ContainerId)
            {
                return false;
            }

            if (draggedObject.ObjectType == ObjectType.LinkedSource
                || SharedObjectTypeEnum.IsTableLikeObject(draggedObject.ObjectType)
                || SharedObjectTypeEnum.IsProcedureLikeObject(draggedObject.ObjectType)
                || SharedObjectTypeEnum.IsReportLikeObject(draggedObject.ObjectType))
            {
                if (draggedObject is not INavigationDraggableWithSource navigationDraggable)
                    throw new Exception($"The dragged object ({draggedObject.Id}, {draggedObject.ObjectType}) " +
                                        $"should implement the interface {nameof(INavigationDraggableWithSource)}");

                return navigationDraggable.Source == UserTypeEnum.UserType.Web;
            }

            return true;
        }

        /// <summary>
        /// Folder variant of the same rule. It uses the folder's class, or its container's class
        /// when that is null. It also requires a dragged ContainerId of at least 1, a different
        /// database, and a folder whose ContainedObjectsObjectType equals the dragged type.
        /// Example: a procedure dragged onto a folder that holds tables returns false.
        /// </summary>
        internal static bool CanMoveObjectToDatabaseFolder(INavigationDraggable draggedObject, DBTreeNode targetDBNode)
        {
            if (draggedObject == null || targetDBNode == null)
            {
                return false;
            }

            if (targetDBNode.ObjectType != ObjectType.DatabaseFolder)
            {
                return false;
            }

            if (!SharedDatabaseClassEnum.MayContainObject(targetDBNode.Class ?? targetDBNode.ContainerClass,
                    draggedObject.ObjectType))
            {
                return false;
            }

            // Container ids below 1, such as 0 or the -1 sentinel, are rejected.
            if (draggedObject.ContainerId < 1 || draggedObject.ContainerId == targetDBNode.ContainerId)
            {
                return false;
            }

            if (targetDBNode.ObjectType == ObjectType.DatabaseFolder &&
                targetDBNode.ContainedObjectsObjectType != draggedObject.ObjectType)
            {
                return false;
            }

            if (draggedObject.ObjectType == ObjectType.LinkedSource
                || SharedObjectTypeEnum.IsTableLikeObject(draggedObject.ObjectType)
                || SharedObjectTypeEnum.IsProcedureLikeObject(draggedObject.ObjectType)
                || SharedObjectTypeEnum.IsReportLikeObject(draggedObject.ObjectType))
            {
                if (draggedObject is not INavigationDraggableWithSource navigationDraggable)
                    throw new Exception($"The dragged object ({draggedObject.Id}, {draggedObject.ObjectType}) " +
                                        $"should implement the interface {nameof(INavigationDraggableWithSource)}");

                return navigationDraggable.Source == UserTypeEnum.UserType.Web;
            }

            return true;
        }
    }
}
