/*
 * Backs the review option for lookups whose values await review. It supplies menu rows, a counter
 * and the wording of each row's count, all read through the injected unit of work. The option view
 * is created lazily and takes no dependencies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.StewardHub.Helpers;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;
using Brivitro.Model.Data.StewardHub.Models;

namespace Brivitro.App.StewardHub.Models.Nodes
{
    public class LookupValuesForReviewOptionNode : StewardHubOptionNode
    {
        private readonly IUnitOfWork unitOfWork;

        public override string DisplayName => "Review Lookup Values";
        public override string DisplayNameForDockPanel => "Lookups with Values for review";
        public LookupValuesForReviewOptionNode(INodeIndexGenerator indexGenerator, IUnitOfWork unitOfWork) : base(
            indexGenerator)
        {
            this.boundedControl = new Lazy<Controls.OptionViews.BaseStewardHubOptionView>(() =>
            {
                return new Controls.LookupsWithValuesForReviewControl();
            });
            this.unitOfWork = unitOfWork;
        }

        public override async Task<IEnumerable<IStewardHubNavigationObject>> GetObjectsForMenuAsync(
            CancellationToken cancellationToken)
        {
            // Rows are ordered by Counter descending, then by NameWithTitle ascending, and copied
            // into a list so the order and the instances stay fixed.
            List<LookupForStewardHubRow> lookupForStewardHubRowSuggestions = (await unitOfWork.StewardHub
                .LookupsValuesSuggestions.GetLookupsWithValuesForReviewAsync(cancellationToken))
                .Select(x => new LookupForStewardHubRow(x))
                .OrderByDescending(x => x.Counter)
                .ThenBy(x => x.NameWithTitle)
                .ToList();
            return lookupForStewardHubRowSuggestions;
        }

        public override async Task RefreshCounterAsync(CancellationToken cancellationToken)
        {
            this.Counter = await unitOfWork.StewardHub
                .LookupsValuesSuggestions.GetLookupsWithValuesForReviewCounterAsync(cancellationToken);
        }


        public override string GetCounterInfo(int numberOfLinkedColumns)
        {
            // Gives "1 value for review" and "4 values for review"; zero takes the singular, "0
            // value for review", because the s is added only above one.
            return $"{numberOfLinkedColumns} value{(numberOfLinkedColumns > 1 ? "s" : null)} for review";
        }
    }
}
