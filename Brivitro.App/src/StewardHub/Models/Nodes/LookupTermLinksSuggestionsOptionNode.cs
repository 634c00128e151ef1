/*
 * Backs the option that lists lookups with suggested term links, mirroring the column-links node.
 * The dashboard tile comes from a LookupsTermsSuggestionsService built on the injected unit of
 * work and is tagged with the LookupTermSuggestions node code. The menu list and the counter,
 * however, are read through the shared StaticData.UnitOfWork rather than the injected one. So
 * these two paths can work on a different unit of work from the dashboard path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Controls;
using Brivitro.App.StewardHub.Controls.InfoPanels;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Enums;
using Brivitro.App.StewardHub.Helpers;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;
using Brivitro.App.StewardHub.Services;
using Brivitro.Model.Data.StewardHub.Models;

namespace Brivitro.App.StewardHub.Models.Nodes
{
    public class LookupTermLinksSuggestionsOptionNode : StewardHubOptionNode
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IStewardHubNavigationController stewardHubNavigationController;

        public override string DisplayName => "Review term links suggestions";
        public override string DisplayNameForDockPanel => "Lookup-Term links suggestions";
        public override bool IsSuggestion => true;

        public override async ValueTask<IList<DashboardItemBase>> GetDashboardItemListForParentAsync(
            CancellationTokenSource cancellationTokenSource)
        {
            // Each call builds a fresh service and tile, so the dashboard reflects the data as it
            // stands at the time of the call.
            StewardHubProgressData dashboardProgressData =
                await new LookupsTermsSuggestionsService(unitOfWork
                ).GetLookupTermLinksSuggestionsProgressDataAsync();
            DashboardItemProgressControl itemControl =
                new DashboardItemProgressControl(stewardHubNavigationController);
            itemControl.Setup(dashboardProgressData, StewardHubNavigationNodeCodeEnum.NavigationNodeCode
                .LookupTermSuggestions);
            return new[] { itemControl };
        }

        public LookupTermLinksSuggestionsOptionNode(INodeIndexGenerator indexGenerator, IUnitOfWork unitOfWork, IStewardHubService stewardHubService, IStewardHubNavigationController stewardHubNavigationController, IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory) : base(indexGenerator)
        {
            // The control and its term-suggestions view are built only when the Lazy value is
            // first read, so constructing the node does not create any view.
            this.boundedControl = new Lazy<BaseStewardHubOptionView>(() =>
            {
                LookupsTermLinksSuggestionsControl c = new LookupsTermLinksSuggestionsControl(unitOfWork,
                    stewardHubService, concurrentUnitOfWorkFactory);
                c.SetLinkedObjectsSuggestionsView(new LinkedTermsSuggestionsViewControl());
                return c;
            });
            this.unitOfWork = unitOfWork;
            this.stewardHubNavigationController = stewardHubNavigationController;
        }

        public override async Task<IEnumerable<IStewardHubNavigationObject>> GetObjectsForMenuAsync(
            CancellationToken cancellationToken)
        {
            // Highest Counter first, with ties broken by NameWithTitle ascending; ToList fixes the
            // order and the row objects once.
            List<LookupForStewardHubRow> lookupForStewardHubRowSuggestions = (await StaticData.UnitOfWork.StewardHub
                .LookupsTermsSuggestions.GetLookupsWithTermsSuggestionsAsync(cancellationToken))
                .Select(x => new LookupForStewardHubRow(x))
                .OrderByDescending(x => x.Counter)
                .ThenBy(x => x.NameWithTitle)
                .ToList();
            return lookupForStewardHubRowSuggestions;
        }

        public override async Task RefreshCounterAsync(CancellationToken cancellationToken)
        {
            // Stores the number of lookups with term-link suggestions; this call does not reload
            // the menu list above.
            this.Counter = await StaticData.UnitOfWork.StewardHub.LookupsTermsSuggestions
                .GetLookupsWithTermLinksSuggestionsCounterAsync(cancellationToken);
        }

        public override string GetCounterInfo(int numberOfLinkedColumns)
        {
            // Pluralises only above one: 2 gives "2 suggested terms", while 1 and 0 keep "term".
            return $"{numberOfLinkedColumns} suggested term{(numberOfLinkedColumns > 1 ? "s" : null)}";
        }
    }
}
