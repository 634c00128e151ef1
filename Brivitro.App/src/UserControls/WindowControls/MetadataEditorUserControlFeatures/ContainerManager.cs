/*
 * Creates a new container through a type-specific adding service, then records it and shows it in
 * the navigation tree. StartAddingNewContainer sets a generated title and a default workflow
 * status on the data and adds it, returning null if the add yields no id. Only after a successful
 * add does it write history, follow the object, record workflow history, track the addition and
 * open the node with drawing suspended. The editor control is read from a static desktop
 * reference, and the workflow history service is built over the static unit of work instead of
 * being passed in.
 */
using System.Windows.Forms;
using Brivitro.App.Community.Services;
using Brivitro.App.Containers.Factories;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Forms;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Workflows.Controllers;
using Brivitro.App.Workflows.Services;
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;

public class ContainerManager : IContainerManager
{
    private readonly IHistoryInserterService historyInserterService;
    private readonly IFollowingService followingService;
    private readonly INavigationController navigationController;
    private readonly IContainerAddingServiceFactory containerAddingServiceFactory;
    private readonly IContainerTitleGeneratorFactory containerTitleGeneratorFactory;
    private readonly IWorkflowsDataController workflowsDataController;
    private readonly WorkflowStatusHistoryService workflowsService;

    /// <summary>
    /// Read on each access from the static main control, so it uses whichever control is current
    /// when the method runs.
    /// </summary>
    private IMetadataEditorUserControl MetadataEditorUserControl => BrivitroDesktop.MainControl;

    public ContainerManager(IHistoryInserterService historyInserterService, IFollowingService followingService, INavigationController navigationController, IContainerAddingServiceFactory containerAddingServiceFactory, IContainerTitleGeneratorFactory containerTitleGeneratorFactory, IWorkflowsDataController workflowsDataController)
    {
        this.historyInserterService = historyInserterService;
        this.followingService = followingService;
        this.navigationController = navigationController;
        this.containerAddingServiceFactory = containerAddingServiceFactory;
        this.containerTitleGeneratorFactory = containerTitleGeneratorFactory;
        this.workflowsDataController = workflowsDataController;
        workflowsService = new WorkflowStatusHistoryService(StaticData.UnitOfWork);
    }

    public int? StartAddingNewContainer(IContainerSupport containerSupport, IContainerData? containerData = null, bool openNameEditor = true, Form? owner = null)
    {
        // gather data
        var dataForNewContainer = containerData ?? containerSupport.GetDataForNewContainer();
        // The generated title replaces any title already in a caller-supplied containerData, so a
        // title passed in is not kept.
        var generatedTitle = containerTitleGeneratorFactory.Create(containerSupport.ContainerObjectType).GenerateTitle(containerSupport.ContainerClass);
        dataForNewContainer.Title = generatedTitle;
        // When the type or class has no default status, WorkflowStatusId becomes null, and that
        // null is passed to the workflow history entry below.
        dataForNewContainer.WorkflowStatusId = workflowsDataController.GetDefaultStatusForTypeOrClass(containerSupport.ContainerObjectType, containerSupport.ContainerClass)?.WorkflowStatusId;
        var containerId = containerAddingServiceFactory.Create(containerSupport.ContainerObjectType).Add(dataForNewContainer);
        // Returning here, before any other step, means a failed add writes no history, following
        // or workflow rows and touches no UI.
        if (!containerId.HasValue) return null;
        historyInserterService.InsertHistoryRow(containerId.Value, generatedTitle, containerSupport.ContainerObjectType);
        followingService.StartFollowingObject(containerSupport.ContainerObjectType, containerId.Value, containerSupport.ContainerClass);
        workflowsService.InsertWorkflowHistoryEntry(containerId.Value, containerSupport.ContainerObjectType, dataForNewContainer.WorkflowStatusId);
        // after operations
        containerSupport.TrackAfterNewContainerAdded(); // track
        // The result is kept so that ResumeDrawing runs only when SuspendDrawing returned true; a
        // false result leaves drawing as it was.
        var suspended = MetadataEditorUserControl.SuspendDrawing();
        // The parent id and class come from the data used for the add, whether passed in by the
        // caller or generated here.
        navigationController.AddAndOpenContainerNode(containerId.Value, containerSupport.ContainerClass, (dataForNewContainer as IContainerWithParent)?.ClosestParentId, (dataForNewContainer as IContainerWithParent)?.ClosestParentClass);
        if(suspended)
            MetadataEditorUserControl.ResumeDrawing();
        if (openNameEditor)
            navigationController.OpenNameEditorAfterAddingContainer(containerId.Value, containerSupport.ContainerClass);
        // Focus runs whether or not the name editor was opened.
        navigationController.FocusActiveEditorAfterAddingContainer();
        return containerId;
    }
}
