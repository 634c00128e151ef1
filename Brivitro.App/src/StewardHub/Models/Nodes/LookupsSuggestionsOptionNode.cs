/*
 * Backs the option for reviewing suggested new lookups. Most constructor dependencies go only to
 * the LookupSuggestionsControl, which is built lazily. The node itself keeps the unit of work for
 * data and the navigation controller for its dashboard tile. The tile comes from
 * LookupSuggestionsService and is tagged with the LookupSuggestions node code; the menu yields
 * LookupSuggestionRow items, and RefreshCounterAsync stores the number of suggested lookups in
 * Counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Controls.InfoPanels;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Enums;
using Brivitro.App.StewardHub.Helpers;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;
using Brivitro.App.StewardHub.Services;
using Brivitro.App.UserControls.StewardHub;
using Brivitro.App.Workflows.Controllers;
using Brivitro.Model.Data.StewardHub.Models;

namespace Brivitro.App.StewardHub.Models.Nodes
{
    public class LookupsSuggestionsOptionNode : StewardHubOptionNode
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IStewardHubNavigationController stewardHubNavigationController;

        public override string DisplayName => "Review suggestions";

        public override bool IsSuggestion => true;

        public override async ValueTask<IList<DashboardItemBase>> GetDashboardItemListForParentAsync(
            CancellationTokenSource cancellationTokenSource)
        {
            // A fresh service and progress tile are built on every dashboard request.
            StewardHubProgressData dashboardProgressData =
                await new LookupSuggestionsService(unitOfWork
                ).GetLookupSuggestionsProgressDataAsync();
            DashboardItemProgressControl itemControl =
                new DashboardItemProgressControl(stewardHubNavigationController);
            itemControl.Setup(dashboardProgressData, StewardHubNavigationNodeCodeEnum.NavigationNodeCode
                .LookupSuggestions);
            return new[] { itemControl };
        }

        public LookupsSuggestionsOptionNode(INodeIndexGenerator indexGenerator, IUnitOfWork unitOfWork, IStewardHubService stewardHubService, INavigationController navigationController, IWorkflowsDataController workflowsDataController, IMenuProgressController menuProgressController, IStewardHubNavigationController stewardHubNavigationController, IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory, IHistoryInserterService historyInserterService, IDataProfilingManagerService dataProfilingManagerService) : base(indexGenerator)
        {
            // Because of the Lazy wrapper, none of the control's services are used until the
            // view's Value is first read; after that the same control is reused.
            boundedControl = new Lazy<BaseStewardHubOptionView>(() =>
            {
                return new LookupSuggestionsControl(unitOfWork,
                    stewardHubService, navigationController, menuProgressController, workflowsDataController, concurrentUnitOfWorkFactory, historyInserterService, dataProfilingManagerService);
            });
            this.unitOfWork = unitOfWork;
            this.stewardHubNavigationController = stewardHubNavigationController;
        }

        public override async Task<IEnumerable<IStewardHubNavigationObject>> GetObjectsForMenuAsync(
            CancellationToken cancellationToken)
        {
            // Unlike in the lookup-link nodes, the rows are neither sorted nor copied into a list.
            // Select is deferred, so each enumeration of the result builds new LookupSuggestionRow
            // objects, in the order the repository returned them.
            return (await unitOfWork.StewardHub.LookupSuggestions.GetLookupSuggestionsAsync(cancellationToken))
                .Select(lookupSuggestion => new LookupSuggestionRow(lookupSuggestion));
        }

        public override async Task RefreshCounterAsync(CancellationToken cancellationToken)
        {
            this.Counter = await unitOfWork.StewardHub.LookupSuggestions.GetSuggestedLookupsCounterAsync(cancellationToken);
        }

        public override string GetCounterInfo(int numberOfLinkedColumns)
        {
            // Describes a suggestion by the number of columns it is based on: 1 gives "Based on 1
            // column" and 5 gives "Based on 5 columns".
            return $"Based on {numberOfLinkedColumns} column{(numberOfLinkedColumns > 1 ? "s" : null)}";
        }
    }
}
