/*
 * Decides, while items are dragged over the menu tree, which drag-and-drop scenario applies and
 * what drop effect to show. The constructor registers one predicate per scenario in
 * DragDropScenarioPredicates; each predicate reads the cached TargetDBNode and the tree's current
 * view type to judge a dragged object. ValidateAndPrepare resolves the target node and the dragged
 * payload and returns early when both match the previous call. Otherwise it clears and refills the
 * cached drag state and hands off to single-object, multi-object or file processing. Its finally
 * block turns the resulting Action and Scenario into the event's effect.
 */
using Brivitro.App.Domains;
using Brivitro.App.Glossaries;
using Brivitro.App.Glossaries.Terms;
using Brivitro.App.History.Services;
using Brivitro.App.Lookups;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.MenuTree.Views;
using Brivitro.App.ObjectViewer;
using Brivitro.App.Tools;
using Brivitro.App.UserControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Data;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Model.Data;
using Brivitro.Shared.Enums;
using DevExpress.XtraTreeList.Dragging;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Workflows.Controllers;
using Brivitro.App.Columns;
using AutoMapper;
using Brivitro.App.DataProfiling.Services;

namespace Brivitro.App.MenuTree.Controllers.DragDrop
{
    public partial class MenuTreeDragDropController : DragDropBaseController
    {
        /// <summary>
        /// The tree this controller serves. Its name becomes objectName, and its view type gates
        /// several scenarios.
        /// </summary>
        private readonly MenuTreeList menuTreeList;

        public MenuTreeDragDropController(MenuTreeList menuTreeList, INavigationController navigationController, INavigationDataLayerController navigationDataLayerController, IExceptionHandler exceptionHandler, IObjectViewer objectViewer, IMenuProgressController menuProgressController, ILinkingManager linkingManager, IUnitOfWork unitOfWork, IWorkflowsDataController workflowsDataController, ILookupsService lookupsService, IDomainUpdatingService domainUpdatingService, ITermsUpdatingService termsUpdatingService, IHistoryInserterService historyInserterService, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService, IGlossaryMappingService glossaryMappingService, IMapper mapper)
            : base(navigationController, navigationDataLayerController, exceptionHandler, objectViewer, menuProgressController, linkingManager, unitOfWork, workflowsDataController, lookupsService, domainUpdatingService, termsUpdatingService, mapper, historyInserterService, dataProfilingService, dataProfilingManagerService, glossaryMappingService)
        {
            // Only these three dependencies are checked here; the rest go to the base class
            // unchecked.
            ArgumentNullException.ThrowIfNull(navigationController);
            ArgumentNullException.ThrowIfNull(navigationDataLayerController);
            ArgumentNullException.ThrowIfNull(exceptionHandler);

            this.menuTreeList = menuTreeList;
            this.objectName = this.menuTreeList.Name;

            InitPredicates();
        }

        private void InitPredicates()
        {
            // Each predicate is evaluated later against the dragged object and reads TargetDBNode
            // at that time, so the current drop target must already be cached.
            DragDropScenarioPredicates.Add(DragDropScenario.TermToTerm, (INavigationDraggable draggedObject) =>
                 this.ValidateTermToTermScenario(draggedObject, menuTreeList));

            // Matches a term dropped in tree view on a term glossary node whose ContainerId
            // differs from the term's, which is a move into another glossary.
            DragDropScenarioPredicates.Add(DragDropScenario.TermToAnotherGlossaryFolder, (INavigationDraggable draggedObject) =>
                this.TargetDBNode?.ObjectType == SharedObjectTypeEnum.ObjectType.Glossary
                && this.TargetDBNode.ContainedObjectsObjectType == SharedObjectTypeEnum.ObjectType.Term
                && draggedObject != null
                && draggedObject.ObjectType == SharedObjectTypeEnum.ObjectType.Term
                && draggedObject.ContainerId != this.TargetDBNode.ContainerId
                && this.menuTreeList.CurrentViewType == ViewType.TreeView);

            // The term stays in its own glossary. This is allowed on a linkable container or in
            // flat view, and only when the target's CustomInfo does not equal the term's TypeId. A
            // null CustomInfo makes ?.Equals yield null, which counts as a different type.
            DragDropScenarioPredicates.Add(DragDropScenario.TermToSameGlossaryFolderInFlatView, (INavigationDraggable draggedObject) =>
                     this.TargetDBNode?.ObjectType == SharedObjectTypeEnum.ObjectType.Glossary
                    && this.TargetDBNode.ContainedObjectsObjectType == SharedObjectTypeEnum.ObjectType.Term
                    && draggedObject != null
                    && draggedObject.ObjectType == SharedObjectTypeEnum.ObjectType.Term
                    && draggedObject.ContainerId == this.TargetDBNode.ContainerId
                    && (this.TargetDBNode.IsInLinkableContainer || this.menuTreeList.CurrentViewType == ViewType.FlatView)
                    //and we need to validate type (only when they are from different types)  - otherwise DraggedObject is the same as TargetDbNode
                    && (draggedObject is IDraggableTerm draggedTerm && this.TargetDBNode.CustomInfo?.Equals(draggedTerm.TypeId) != true)
                    );

            DragDropScenarioPredicates.Add(DragDropScenario.TermToSameGlossaryFolderInTreeView, (INavigationDraggable draggedObject) =>
                     this.IsTermToSameGlossaryFolderInTreeView(draggedObject));

            // Moves an area under another area that is not already its parent and can take child
            // areas, keeping the deepest resulting level below 3. For example, a target at level 1
            // with a dragged subtree one level deep gives 2 and passes; a target at level 2 gives
            // 3 and fails. Flat view is excluded.
            DragDropScenarioPredicates.Add(DragDropScenario.AreaToArea, (INavigationDraggable draggedObject) =>
                     draggedObject is AreaDBTreeNode
                     && draggedObject != null
                     && draggedObject.ObjectType == SharedObjectTypeEnum.ObjectType.Area
                     && TargetDBNode?.ObjectType == SharedObjectTypeEnum.ObjectType.Area
                     && (draggedObject as AreaDBTreeNode)?.ParentId != TargetDBNode.Id
                     && TargetDBNode is AreaDBTreeNode targetArea
                     && targetArea.CanHaveChildArea()
                     && targetArea.AreaLevel + ((AreaDBTreeNode)draggedObject).MaximumRelativeChildAreaLevel < 3
                     && menuTreeList.CurrentViewType != ViewType.FlatView
                    );
        }

        /// <summary>
        /// A term dropped in tree view onto a term-type folder of its own glossary whose type
        /// (the folder's CustomInfo) differs from the term's, so the term changes its type.
        /// </summary>
        private bool IsTermToSameGlossaryFolderInTreeView(INavigationDraggable draggedObject)
        {
            // As in the flat-view scenario, the type test passes when CustomInfo is null.
            return draggedObject is IDraggableTerm draggedTerm
                && draggedObject.ObjectType == SharedObjectTypeEnum.ObjectType.Term
                && this.TargetDBNode?.ObjectType == SharedObjectTypeEnum.ObjectType.Folder
                && this.TargetDBNode.ContainedObjectsObjectType == SharedObjectTypeEnum.ObjectType.Term
                && draggedObject.ContainerId == this.TargetDBNode.ContainerId
                && this.menuTreeList.CurrentViewType == ViewType.TreeView
                && this.TargetDBNode.CustomInfo?.Equals(draggedTerm.TypeId) != true;
        }

        /// <summary>
        /// Returns without touching e when sender is null, so the event keeps whatever effect it
        /// already had.
        /// </summary>
        public override void ValidateAndPrepare(MenuTreeList sender, DragEventArgs e)
        {
            if (sender == null)
                return;
            TreeListNode targetTreeNode = sender.GetTargetTreeListNode(e);
            // With no node under the cursor, the tree's MainNode is used, so targetNode is null
            // only when that is null as well.
            DBTreeNode targetNode = sender.GetTargetDBTreeNode(e) ?? sender.MainNode;

            try
            {
                //there was not node available, so we are not marking drop event as passed
                if (targetNode == null)
                {
                    //if last iteration validated node - clearing it
                    if (this.TargetTreeNode != null)
                    {
                        // Clears the cache only if an earlier call stored a target. The finally
                        // block still sets the effect from whatever Action and Scenario remain.
                        ClearCachedData();
                    }
                    return;
                }

                // Only the first format the data object offers is read.
                object draggedData = e.Data.GetData(e.Data.GetFormats()[0]);
                if (draggedData is DragNodesProvider)
                {
                    // A DevExpress DragNodesProvider is replaced by the dragged TreeListNode
                    // converted to a DBTreeNode, or by null when no node is present.
                    draggedData = e.Data.GetTypedDataObject<TreeListNode>()?.ToDBTreeNode();
                }

                INavigationDraggable draggedObject = null; // the one we are dragging
                IList<INavigationDraggable> draggedObjects = null; // the one we are dragging

                DraggedObjects remmappingObjects = draggedData as DraggedObjects;
                if (remmappingObjects != null)
                {
                    draggedObjects = remmappingObjects.Objects;
                    // A DraggedObjects wrapper holding a single item is unwrapped and handled like
                    // a single dragged node, and the wrapper reference is dropped. With several
                    // items, the list is kept.
                    if (draggedObjects.Count == 1)
                    {
                        draggedObject = draggedObjects[0];
                        draggedObjects = null;
                        remmappingObjects = null;
                    }
                    else
                    {
                        draggedObject = null;
                    }
                }
                else if (draggedData is INavigationDraggable dbTreeNode)
                {
                    draggedObject = dbTreeNode;
                }

                // Stops only for an empty wrapper list. When the data was neither a wrapper nor a
                // draggable, draggedObjects is null, so ?.Count == 0 is false and a file drop can
                // still be handled below.
                if (draggedObject == null && draggedObjects?.Count == 0)
                {
                    ClearCachedData();
                    return;
                }


                //checks if we can leave everything unchanged
                bool draggedObjectCachedData = draggedObject != null && remmappingObjects == this.CustomDraggedObjects;
                // Reference comparison. For unwrapped or single drags, both sides are null
                // whenever the previous drag also had no wrapper, so they match.
                bool draggedObjectsHasChangedCachedData = remmappingObjects == this.CustomDraggedObjects;
                // True when the target is the same node object as the cached one.
                bool hasChangedTarget = targetNode == this.TargetDBNode;
                // Nothing is re-evaluated for a repeated target and payload. The return still
                // passes through finally, which reapplies the cached Action as the effect.
                if (
                    (hasChangedTarget)
                    && (draggedObjectCachedData || draggedObjectsHasChangedCachedData)
                    )
                    return;

                //clean cached data
                ClearCachedData();

                //save dragged data
                this.DraggedObject = draggedObject;
                this.DraggedObjects = draggedObjects;
                this.CustomDraggedObjects = remmappingObjects;

                //save target node
                this.TargetTreeNode = targetTreeNode;
                this.TargetDBNode = targetNode;

                // Exactly one branch runs, in this order: single object, several objects, then
                // dropped files.
                if (DraggedObject != null)
                {
                    ProcessSingleObjectDragging();
                }
                else if (DraggedObjects?.Count > 0)
                {
                    ProcessMultipleObjectsDragging();
                }
                else if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    ProcessFilesDragging();
                }

                // The target is written again after processing, so the next call compares against
                // this call's target even if processing changed these properties.
                this.TargetTreeNode = targetTreeNode;
                this.TargetDBNode = targetNode;
            }
            catch (Exception ex)
            {
                // An exception goes to the handler instead of escaping the drag event, and the
                // finally block still sets an effect.
                exceptionHandler.Handle(ex);
            }
            finally
            {
                // A drop is offered only when both an Action and a Scenario were chosen; any other
                // state shows DragDropEffects.None.
                if (this.Action != null && this.Scenario != null)
                {
                    e.Effect = this.Action.GetValueOrDefault();
                    // When the data carries no TreeListNode, the comparison is null against this
                    // tree, so custom drawing is required as well.
                    CustomDrawRequired = !((e?.Data?.GetTypedDataObject<TreeListNode>())?.MenuTreeList() == this.menuTreeList); // only dragging onto other menu trees needs icon changes
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }
    }
}
