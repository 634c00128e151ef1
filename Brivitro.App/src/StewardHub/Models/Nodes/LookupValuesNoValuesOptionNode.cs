/*
 * Supplies an option node for lookups that have no values yet, where the user can add or import
 * values. The node keeps only the unit of work and hands its other services to a lazily built
 * LookupValuesNoValuesControl. The menu lists those lookups sorted by name, and the counter comes
 * from a separate count query. Neither query takes a data profiling flag. No per-row count text is
 * produced.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.History.Services;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;
using Brivitro.App.UserControls.StewardHub;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.App.Workflows.Controllers;
using Brivitro.Model.Data.StewardHub.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.StewardHub.Models.Nodes
{
    public class LookupValuesNoValuesOptionNode : StewardHubOptionNode
    {
        private readonly IUnitOfWork unitOfWork;

        public override string DisplayName => "Add/Import Values to empty Lookups";
        public override string DisplayNameForDockPanel => "Lookups with no values";

        public LookupValuesNoValuesOptionNode(Helpers.INodeIndexGenerator indexGenerator,
            IUnitOfWork unitOfWork,
            IMetadataEditorUserControl metadataEditorUserControl,
            IWorkflowsDataController workflowsDataController,
            IHistoryInserterService historyInserterService,
            IDataProfilingService dataProfilingService,
            IDataProfilingManagerService dataProfilingManagerService) : base(indexGenerator)
        {
            // The lambda captures the constructor arguments, so the metadata editor, workflow,
            // history and profiling services reach the control only when the Lazy is first
            // evaluated. The node itself stores none of them.
            boundedControl = new Lazy<BaseStewardHubOptionView>(() => new LookupValuesNoValuesControl(unitOfWork, metadataEditorUserControl,
                workflowsDataController, historyInserterService, dataProfilingService, dataProfilingManagerService));

            this.unitOfWork = unitOfWork;
        }

        public override async Task<IEnumerable<IStewardHubNavigationObject>> GetObjectsForMenuAsync(CancellationToken cancellationToken)
        {
            // Ordered only by NameWithTitle, with no counter ordering. The Select and OrderBy are
            // deferred, so rows are rebuilt on every enumeration of the result.
            var lookupsForDefining = (await unitOfWork.StewardHub.LookupsValuesSuggestions.GetLookupsForValuesDefiningAsync(cancellationToken))
                .Select(lookupForStewardHub => new LookupForStewardHubRow(lookupForStewardHub))
                .OrderBy(lookupForStewardHubRow => lookupForStewardHubRow.NameWithTitle);
            return lookupsForDefining;
        }

        public override async Task RefreshCounterAsync(CancellationToken cancellationToken)
        {
            // Counter is fetched by its own count query rather than derived from the menu list, so
            // the two values come from separate calls.
            Counter = await unitOfWork.StewardHub.LookupsValuesSuggestions.GetLookupsForValuesDefiningCounterAsync(cancellationToken);
        }

        /// <summary>
        /// Null means no per-row count text is shown for this option.
        /// </summary>
        public override string GetCounterInfo(int numberOfLinkedColumns) => null;
    }
}
