/*
 * Decides, while something is dragged over a grid view, whether it may be dropped there and with
 * which effect. The constructor forwards its services to DragDropBaseController and takes
 * objectName from the grid view. ValidateAndPrepare turns the drag payload into either a single
 * INavigationDraggable or a DraggedObjects set. It stores that payload, with the navigation
 * controller's current container node as the target, in the base state. It then calls
 * ProcessSingleObjectDragging and maps the resulting Action and Scenario onto e.Effect.
 */
using System.Drawing;
using System.Windows.Forms;
using AutoMapper;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Domains;
using Brivitro.App.Glossaries;
using Brivitro.App.Glossaries.Terms;
using Brivitro.App.History.Services;
using Brivitro.App.Lookups;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.MenuTree.Controllers.DragDrop;
using Brivitro.App.ObjectViewer;
using Brivitro.App.UserControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.App.Workflows.Controllers;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Dragging;
using DevExpress.XtraTreeList.Nodes;
using DragDropEffects = System.Windows.Forms.DragDropEffects;

namespace Brivitro.App.Tools.DragDrop
{
    public class GridDragDropController : DragDropBaseController
    {
        public GridDragDropController(GridView gridView,
                                      INavigationController navigationController,
                                      INavigationDataLayerController navigationDataLayerController,
                                      IExceptionHandler exceptionHandler,
                                      IObjectViewer objectViewer,
                                      IMenuProgressController menuProgressController,
                                      ILinkingManager linkingManager,
                                      IUnitOfWork unitOfWork, IWorkflowsDataController workflowsDataController,
                                      ILookupsService lookupsService,
                                      IDomainUpdatingService domainUpdatingService,
                                      ITermsUpdatingService termsUpdatingService,
                                      IHistoryInserterService historyInserterService,
                                      IDataProfilingService dataProfilingService,
                                      IDataProfilingManagerService dataProfilingManagerService,
                                      IGlossaryMappingService glossaryMappingService,
                                      IMapper mapper
        ) : base(navigationController,
                 navigationDataLayerController,
                 exceptionHandler,
                 objectViewer,
                 menuProgressController,
                 linkingManager,
                 unitOfWork,
                 workflowsDataController,
                 lookupsService,
                 domainUpdatingService,
                 termsUpdatingService,
                 mapper,
                 historyInserterService,
                 dataProfilingService,
                 dataProfilingManagerService,
                 glossaryMappingService)
        {
            // objectName is the Name of the grid view passed in, not of the grid control.
            objectName = gridView.Name;
        }

        public void ValidateAndPrepare(GridView sender, global::System.Windows.Forms.DragEventArgs e)
        {
            DBTreeNode outsideObject = navigationController.ContainerNode;

            // The drag event gives screen coordinates, so they are turned into grid client
            // coordinates before hit testing.
            var hitInfo = sender.CalcHitInfo(sender.GridControl.PointToClient(new Point(e.X, e.Y)));
            if (hitInfo.InRowCell)
            {
                // If we're hovering a cell, we can't drag in cell
                e.Effect = DragDropEffects.None;
                return;
            }

            // Only the first format offered by the payload is read.
            var draggedObject = e.Data.GetData(e.Data.GetFormats()[0]);
            // A drag from a tree list arrives as a DragNodesProvider; the TreeListNode it carries
            // is converted to a DBTreeNode, and the result is null when no node is found.
            if (draggedObject is DragNodesProvider)
            {
                draggedObject = e.Data.GetTypedDataObject<TreeListNode>()
                                      ?.ToDBTreeNode();
            }

            INavigationDraggable newDraggedObject = null;
            // Both casts run on the same payload: a DraggedObjects value becomes the custom set,
            // and newDraggedObject stays null unless the payload also implements
            // INavigationDraggable.
            DraggedObjects customDraggedObjects = draggedObject as DraggedObjects;
            INavigationDraggable singleDraggedObject = draggedObject as INavigationDraggable;
            if (singleDraggedObject != null)
            {
                newDraggedObject = singleDraggedObject;
            }

            // Compares against the state stored by the previous call; a payload that is not a
            // single draggable never counts as the same, so it is processed again on every call.
            bool targetNodeIsSame = outsideObject == TargetDBNode;
            bool draggedObjectIsSame = newDraggedObject != null && newDraggedObject == DraggedObject;

            // Do nothing - dragging the same object back on itself
            if (targetNodeIsSame && draggedObjectIsSame)
            {
                // e.Effect is not assigned on this path, so whatever value it already holds
                // stands.
                return;
            }

            // Cached data from the previous evaluation is cleared before the new dragged object
            // and target are stored.
            ClearCachedData();
            DraggedObject = newDraggedObject;
            CustomDraggedObjects = customDraggedObjects;
            TargetDBNode = navigationController.ContainerNode;

            // Runs only after the three properties above are set; the check below uses the Action
            // and Scenario present afterwards.
            ProcessSingleObjectDragging();

            // A drop is offered only when both an action and a scenario exist; if either is
            // missing the effect is None.
            if ((Action != null) && Scenario != null)
            {
                e.Effect = Action.Value;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
    }
}
