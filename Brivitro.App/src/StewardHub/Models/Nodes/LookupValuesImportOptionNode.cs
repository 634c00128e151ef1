/*
 * Supplies a steward hub option node that lists lookups with columns ready for importing values
 * and keeps a count of them. The view control is built lazily from a factory, so the constructor
 * does no UI work. The menu query and the counter query both pass the data profiling disabled flag
 * to the lookup value suggestions repository, so both are filtered by the same switch. Only the
 * menu path refreshes the killer switch mode before reading that flag.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.StewardHub.Controls;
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
    public class LookupValuesImportOptionNode : StewardHubOptionNode
    {
        private readonly IDataProfilingService dataProfilingService;
        private readonly IUnitOfWork unitOfWork;

        public override string DisplayName => "Import Lookup Values";
        public override string DisplayNameForDockPanel => "Lookups with Values for importing";

        public LookupValuesImportOptionNode(INodeIndexGenerator indexGenerator,
            IDataProfilingService dataProfilingService,
            IUnitOfWork unitOfWork) : base(indexGenerator)
        {
            // The factory runs only on first access to the Lazy's Value, not when the node is
            // constructed.
            boundedControl = new Lazy<BaseStewardHubOptionView>(() => new LookupsWithColumnsToImportControl());

            this.dataProfilingService = dataProfilingService;
            this.unitOfWork = unitOfWork;
        }

        public override async Task<IEnumerable<IStewardHubNavigationObject>> GetObjectsForMenuAsync(CancellationToken cancellationToken)
        {
            // Runs before IsDataProfilingDisabled is read on the next line, so the flag sent to
            // the query reflects the refreshed mode.
            dataProfilingService.RefreshDataProfilingKillerSwitchMode();
            // The LINQ chain after the await is deferred, so rows are built and sorted each time
            // the result is enumerated. Rows with the highest Counter come first, and ties are
            // ordered by NameWithTitle.
            var lookupsForRefreshing = (await unitOfWork.StewardHub.LookupsValuesSuggestions.GetLookupsWithColumnsToImportAsync(dataProfilingService.IsDataProfilingDisabled(), cancellationToken))
                .Select(lookupForStewardHub => new LookupForStewardHubRow(lookupForStewardHub))
                .OrderByDescending(lookupForStewardHubRow => lookupForStewardHubRow.Counter)
                .ThenBy(lookupForStewardHubRow => lookupForStewardHubRow.NameWithTitle);
            return lookupsForRefreshing;
        }

        public override async Task RefreshCounterAsync(CancellationToken cancellationToken)
        {
            // No refresh of the killer switch here, so the count uses whatever mode the service
            // last held.
            Counter = await unitOfWork.StewardHub.LookupsValuesSuggestions.GetLookupsWithColumnsToImportCounterAsync(dataProfilingService.IsDataProfilingDisabled(), cancellationToken);
        }

        public override string GetCounterInfo(int numberOfLinkedColumns)
        {
            // The suffix is added only above one. For example, 3 gives "3 columns for importing
            // values", while 1 or 0 gives "1 column …" or "0 column …", because a null in an
            // interpolation renders as empty text.
            return $"{numberOfLinkedColumns} column{(numberOfLinkedColumns > 1 ? "s" : null)} for importing values";
        }
    }
}
