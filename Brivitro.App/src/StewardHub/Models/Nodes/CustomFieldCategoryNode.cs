/*
 * Represents one custom field as a category in the steward hub navigation and gives its parent's
 * dashboard a single summary tile. The constructor builds the tile once from the field's title.
 * Each dashboard request then counts the objects the field does not cover, and writes that count
 * into the same tile together with the node's own Counter.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Controls.InfoPanels;
using Brivitro.App.StewardHub.Helpers;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Resources;

namespace Brivitro.App.StewardHub.Models.Nodes
{
    public class CustomFieldCategoryNode: StewardHubCategoryNode
    {
        /// <summary>
        /// Created once and reused: every dashboard request updates this same instance and returns
        /// it, rather than building a new one.
        /// </summary>
        private readonly DashboardItemCFSummary dashboardItemCFSummary;

        private readonly IUnitOfWork unitOfWork;
        private readonly CustomFieldObject customField;

        public override async ValueTask<IList<DashboardItemBase>> GetDashboardItemListForParentAsync(
            CancellationTokenSource cancellationTokenSource)
        {
            // The query uses the field's FieldName, while the tile text uses its Title. The query
            // honours the caller's cancellation token.
            int countOfNotLinkedObjects = await unitOfWork.StewardHub.NotAssignedToCF.CountAllObjectsExceptCFVisibilityAsync(customField.FieldName, cancellationTokenSource.Token);
            dashboardItemCFSummary.SetCounter(Counter, countOfNotLinkedObjects);
            return new[] { dashboardItemCFSummary };
        }

        public CustomFieldCategoryNode(INodeIndexGenerator indexGenerator, string displayName, StewardHubNavigationNodeCollection options, IStewardHubNavigationController stewardHubNavigationController, IUnitOfWork unitOfWork, CustomFieldObject customField, DashboardUserControl dashboardUserControl) : base(indexGenerator, displayName, options, dashboardUserControl)
        {
            StewardHubSummaryData stewardHubSummaryData = new StewardHubSummaryData(
                customField.Title,
                $"Objects assigned to {customField.Title} custom field",
                $"Go to {customField.Title} summary");

            this.dashboardItemCFSummary = new DashboardItemCFSummary(stewardHubNavigationController, customField, stewardHubSummaryData);
            this.unitOfWork = unitOfWork;
            this.customField = customField;
        }
    }
}
