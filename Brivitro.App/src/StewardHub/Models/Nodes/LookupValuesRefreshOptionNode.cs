/*
 * Supplies an option node that lists lookups with columns whose values can be refreshed and tracks
 * how many there are. It lazily builds a LookupsWithColumnsToRefreshControl. Both the menu query
 * and the counter query send the data profiling disabled flag to the suggestions repository. The
 * menu path refreshes the killer switch mode before reading the flag; the counter path does not.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Helpers;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;
using Brivitro.Model.Data.StewardHub.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.StewardHub.Models.Nodes
{
    public class LookupValuesRefreshOptionNode : StewardHubOptionNode
    {
        private readonly IDataProfilingService dataProfilingService;
        private readonly IUnitOfWork unitOfWork;

        public override string DisplayName => "Refresh Lookups Values";
        public override string DisplayNameForDockPanel => "Lookups with Values for refreshing";

        public LookupValuesRefreshOptionNode(INodeIndexGenerator indexGenerator,
            IDataProfilingService dataProfilingService,
            IUnitOfWork unitOfWork) : base(indexGenerator)
        {
            // The control is created only when the Lazy's Value is first read.
            boundedControl = new Lazy<BaseStewardHubOptionView>(() => new LookupsWithColumnsToRefreshControl());

            this.dataProfilingService = dataProfilingService;
            this.unitOfWork = unitOfWork;
        }

        public override async Task<IEnumerable<IStewardHubNavigationObject>> GetObjectsForMenuAsync(CancellationToken cancellationToken)
        {
            // The data profiling flag is read here without a refresh beforehand, so it reflects
            // the mode the service last held. The result is sorted with the highest Counter first,
            // then by NameWithTitle. The chain is deferred until enumeration.
            var lookupsForRefreshing = (await unitOfWork.StewardHub.LookupsValuesSuggestions.GetLookupsWithColumnsToRefreshAsync(dataProfilingService.IsDataProfilingDisabled(), cancellationToken))
                .Select(lookupForStewardHub => new LookupForStewardHubRow(lookupForStewardHub))
                .OrderByDescending(lookupForStewardHubRow => lookupForStewardHubRow.Counter)
                .ThenBy(lookupForStewardHubRow => lookupForStewardHubRow.NameWithTitle);
            return lookupsForRefreshing;
        }

        public override async Task RefreshCounterAsync(CancellationToken cancellationToken)
        {
            // Uses the same disabled flag as the menu query, so the count and the listed lookups
            // are filtered alike.
            Counter = await unitOfWork.StewardHub.LookupsValuesSuggestions.GetLookupsWithColumnsToRefreshCounterAsync(dataProfilingService.IsDataProfilingDisabled(), cancellationToken);
        }

        public override string GetCounterInfo(int numberOfLinkedColumns)
        {
            // For example, 2 gives "2 columns for refreshing values", and 1 gives "1 column for
            // refreshing values". The null branch adds nothing.
            return $"{numberOfLinkedColumns} column{(numberOfLinkedColumns > 1 ? "s" : null)} for refreshing values";
        }
    }
}
