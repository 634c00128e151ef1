/*
 * Provides the fixed Home entry of the steward hub navigation. It passes its label and icon to the
 * category base and builds its home panel once in the constructor. It reports nothing else: the
 * counter is always zero, both dashboard lists and the menu object list are empty, and refreshing
 * the counter does no work.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Controls.InfoPanels;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Helpers;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;
using Brivitro.Resources;

namespace Brivitro.App.StewardHub.Models.Nodes
{
    public class HomeOptionNode : StewardHubCategoryNode
    {
        /// <summary>
        /// Built eagerly in the constructor, unlike the lazily created views of the option nodes,
        /// so the panel exists as soon as the node does.
        /// </summary>
        private readonly BaseStewardHubOptionView boundedControl;
        public override BaseStewardHubOptionView BoundedControl => this.boundedControl;
        public override int Counter => 0;
        public override bool Enabled => true;

        public HomeOptionNode(INodeIndexGenerator indexGenerator, IStewardHubNavigationController stewardHubNavigationController) : base(indexGenerator, "Home", Resources.Resources.home_16)
        {
            this.boundedControl = new Controls.StewardHubHomePanel(stewardHubNavigationController);
        }

        public override async ValueTask<IList<DashboardItemBase>> GetDashboardItemListForDisplayAsync(CancellationTokenSource cts)
        {
            return await ValueTask.FromResult(new DashboardItemBase[] { });
        }

        public override async ValueTask<IList<DashboardItemBase>> GetDashboardItemListForParentAsync(CancellationTokenSource cts)
        {
            return await ValueTask.FromResult(new DashboardItemBase[] { });
        }

        public override async Task<IEnumerable<IStewardHubNavigationObject>> GetObjectsForMenuAsync(CancellationToken cancellationToken)
        {
            return await Task.FromResult(Enumerable.Empty<IStewardHubNavigationObject>());
        }

        public override Task RefreshCounterAsync(CancellationToken cancellationToken)
        {
            // Counter is fixed at zero, so there is nothing to reload and the call completes at
            // once.
            return Task.CompletedTask;
        }
    }
}
