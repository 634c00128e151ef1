/*
 * Option node for the term suggestions that users verify. It is flagged as a suggestion node. Its
 * dashboard item is a progress control, created anew on each request and filled with progress data
 * from a term-suggestion service. Its menu objects are the repository's term suggestions, each
 * wrapped as a row. The counter comes from the suggested-terms count. The counter text describes
 * how many columns a suggestion is based on.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Controls.InfoPanels;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Enums;
using Brivitro.App.StewardHub.Extensions;
using Brivitro.App.StewardHub.Helpers;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;
using Brivitro.App.StewardHub.Services;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.App.Workflows.Controllers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.StewardHub.Models.Nodes;

public class TermsSuggestionsOptionNode : StewardHubOptionNode
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IStewardHubNavigationController stewardHubNavigationController;

    public override string DisplayName => "Verify suggestions";
    public override bool IsSuggestion => true;

    public override async ValueTask<IList<DashboardItemBase>> GetDashboardItemListForParentAsync(
        CancellationTokenSource cancellationTokenSource)
    {
        // The service is built over StaticData.UnitOfWork, not the injected unitOfWork. The
        // cancellation token source passed in is not used here.
        var progressData = await new TermSuggestionsService(StaticData.UnitOfWork).GetTermSuggestionsProgressDataAsync();

        // A new control is created on every call, unlike nodes that keep one item and set it up
        // again.
        var itemControl = new DashboardItemProgressControl(stewardHubNavigationController);
        itemControl.Setup(progressData, StewardHubNavigationNodeCodeEnum.NavigationNodeCode.TermSuggesstions);

        // Always returns exactly one item.
        return new List<DashboardItemBase>(1) { itemControl };
    }

    public TermsSuggestionsOptionNode(
        INodeIndexGenerator indexGenerator,
        IUnitOfWork unitOfWork,
        IStewardHubService stewardHubService,
        INavigationController navigationController,
        INavigationDataLayerController navigationDataLayerController,
        IStewardHubNavigationController stewardHubNavigationController,
        IWorkflowsDataController workflowsDataController,
        Brivitro.App.MenuTree.Controllers.IMenuProgressController menuProgressController,
        IObjectsAddingManager objectsAddingManager,
        IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory,
        IHistoryInserterService historyInserterService,
        IDataProfilingManagerService dataProfilingManagerService
    )
        : base(indexGenerator)
    {
        // The Lazy defers building this control and its many dependencies until the bound control
        // is first read; after that the same instance is reused.
        boundedControl = new Lazy<BaseStewardHubOptionView>(() =>
            new TermsSuggestionsControl(
                unitOfWork,
                stewardHubService,
                navigationController,
                navigationDataLayerController,
                workflowsDataController,
                menuProgressController,
                objectsAddingManager,
                concurrentUnitOfWorkFactory,
                historyInserterService,
                dataProfilingManagerService));

        this.unitOfWork = unitOfWork;
        this.stewardHubNavigationController = stewardHubNavigationController;
    }

    public override async Task<IEnumerable<IStewardHubNavigationObject>> GetObjectsForMenuAsync(
        CancellationToken cancellationToken)
    {
        var media = await unitOfWork.StewardHub.TermSuggestions.GetTermSuggestionsAsync(cancellationToken);
        // Select is deferred, so the TermSuggestionRow objects are created when the result is
        // enumerated, and again on each enumeration.
        return media.Select(termSuggestion => new TermSuggestionRow(termSuggestion));
    }

    public override async Task RefreshCounterAsync(CancellationToken cancellationToken)
    {
        Counter = await unitOfWork.StewardHub.TermSuggestions.GetSuggestedTermsCounterAsync(cancellationToken);
    }

    /// <summary>
    /// Adds the plural "s" only when the count is greater than 1. For example, 1 gives "Based on 1
    /// column" and 3 gives "Based on 3 columns".
    /// </summary>
    public override string GetCounterInfo(int numberOfLinkedColumns)
    {
        return
            $"Based on {numberOfLinkedColumns} column{(numberOfLinkedColumns > 1 ? "s" : "")}";
    }
}
