/*
 * Backs the option that lists lookups having suggested column links. The dashboard path builds a
 * LookupsColumnsSuggestionsService over the injected unit of work and wraps its progress data in a
 * progress tile tagged with the LookupColumnSuggestions node code. The menu path reads the
 * suggested lookups, wraps each in a row and sorts them. RefreshCounterAsync stores the count of
 * lookups with suggestions in Counter, and the option view is built only when first requested.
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
using Brivitro.App.UserControls.StewardHub;
using Brivitro.Model.Data.StewardHub.Models;

namespace Brivitro.App.StewardHub.Models.Nodes
{
    public class LookupColumnLinksSuggestionsOptionNode : StewardHubOptionNode
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IStewardHubNavigationController stewardHubNavigationController;

        public override string DisplayName => "Review column links suggestions";
        public override string DisplayNameForDockPanel => "Lookup-Column links suggestions";
        public override bool IsSuggestion => true;

        public override async ValueTask<IList<DashboardItemBase>> GetDashboardItemListForParentAsync(
            CancellationTokenSource cancellationTokenSource)
        {
            // A new service and a new tile are created on each call, so no dashboard state is kept
            // between calls.
            StewardHubProgressData dashboardProgressData =
                await new LookupsColumnsSuggestionsService(unitOfWork
                ).GetLookupColumnLinksSuggestionsProgressDataAsync();
            DashboardItemProgressControl itemControl =
                new DashboardItemProgressControl(stewardHubNavigationController);
            itemControl.Setup(dashboardProgressData, StewardHubNavigationNodeCodeEnum.NavigationNodeCode
                .LookupColumnSuggestions);
            return new[] { itemControl };
        }

        public LookupColumnLinksSuggestionsOptionNode(INodeIndexGenerator indexGenerator, IUnitOfWork unitOfWork, IStewardHubService stewardHubService, IStewardHubNavigationController stewardHubNavigationController, IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory) : base(indexGenerator)
        {
            // Lazy defers creating the control, and the suggestions view set into it, until its
            // Value is first read; later reads return that same instance.
            this.boundedControl = new Lazy<BaseStewardHubOptionView>(() =>
            {
                LookupsColumnLinksSuggestionsControl c = new LookupsColumnLinksSuggestionsControl(unitOfWork,
                    stewardHubService, concurrentUnitOfWorkFactory);
                c.SetLinkedObjectsSuggestionsView(new LinkedColumnsSuggestionsViewControl());
                return c;
            });
            this.unitOfWork = unitOfWork;
            this.stewardHubNavigationController = stewardHubNavigationController;
        }

        public override async Task<IEnumerable<IStewardHubNavigationObject>> GetObjectsForMenuAsync(
            CancellationToken cancellationToken)
        {
            // Sorted by Counter, highest first, then by NameWithTitle; for example, rows (b,5),
            // (a,2), (a,5) come out as (a,5), (b,5), (a,2). ToList materialises the rows once, so
            // repeated enumeration does not rebuild them.
            List<LookupForStewardHubRow> lookupForStewardHubRowSuggestion =
                (await unitOfWork.StewardHub.LookupsColumnsSuggestions.GetLookupsAsync(cancellationToken))
                .Select(lookupForStewardHub => new LookupForStewardHubRow(lookupForStewardHub))
                .OrderByDescending(lookupForStewardHubRow => lookupForStewardHubRow.Counter)
                .ThenBy(lookupForStewardHubRow => lookupForStewardHubRow.NameWithTitle)
                .ToList();
            return lookupForStewardHubRowSuggestion;
        }

        public override async Task RefreshCounterAsync(CancellationToken cancellationToken)
        {
            this.Counter = await unitOfWork.StewardHub.LookupsColumnsSuggestions.GetLookupsWithColumnLinksSuggestionsCounterAsync(cancellationToken);
        }

        public override string GetCounterInfo(int numberOfLinkedColumns)
        {
            // Adds the plural s only for counts above one: 1 gives "1 suggested column", 3 gives
            // "3 suggested columns" and 0 gives "0 suggested column". The null branch interpolates
            // as an empty string.
            return $"{numberOfLinkedColumns} suggested column{(numberOfLinkedColumns > 1 ? "s" : null)}";
        }
    }
}
