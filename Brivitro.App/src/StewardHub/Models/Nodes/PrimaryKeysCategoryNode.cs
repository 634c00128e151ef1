/*
 * Builds a primary key category node whose dashboard shows one summary item. The item compares the
 * count of tables without a primary key with the count of tables that have columns. The summary
 * item is created once in the constructor and refreshed with new counts on every dashboard
 * request.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Controls.InfoPanels;
using Brivitro.App.StewardHub.Enums;
using Brivitro.App.StewardHub.Helpers;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;
using Brivitro.Model.Data.StewardHub.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.StewardHub.Models.Nodes
{
	public class PrimaryKeysCategoryNode : StewardHubCategoryNode
	{
		private readonly DashboardItemPKFKSummary dashboardItemPKSummary;
		private readonly IUnitOfWork unitOfWork;

		public override async ValueTask<IList<DashboardItemBase>> GetDashboardItemListForParentAsync(CancellationTokenSource cancellationTokenSource)
		{
			// The two counts are awaited one after the other with the same token. SetCounter gets
			// the count without primary keys first and the tables with columns second.
			var tablesWithoutPK = await unitOfWork.StewardHub.PrimaryKeys.GetCounterAsync(cancellationTokenSource.Token);
			var tablesWithColumns = await unitOfWork.Table.GetTablesWithColumnsCountAsync(cancellationTokenSource.Token);
			this.dashboardItemPKSummary.SetCounter(tablesWithoutPK, tablesWithColumns);
			return new DashboardItemPKFKSummary[] { this.dashboardItemPKSummary };
		}

		public PrimaryKeysCategoryNode(
			INodeIndexGenerator indexGenerator, string displayName,
			StewardHubNavigationNodeCollection options,
			IStewardHubNavigationController stewardHubNavigationController,
			IUnitOfWork unitOfWork,
			Controls.InfoPanels.DashboardUserControl dashboardUserControl)
			: base(indexGenerator, displayName, options, dashboardUserControl)
		{
			// These texts are the title, description and link caption passed to the summary item.
			var pkSummaryData = new StewardHubSummaryData(
			"Primary keys",
			"Tables have primary keys",
			"Go to PK summary");

			// The PrimaryKeys navigation code is passed to the summary item together with the
			// texts.
			this.dashboardItemPKSummary = new DashboardItemPKFKSummary(stewardHubNavigationController, StewardHubNavigationNodeCodeEnum.NavigationNodeCode.PrimaryKeys, pkSummaryData);
			this.unitOfWork = unitOfWork;
		}
	}
}
