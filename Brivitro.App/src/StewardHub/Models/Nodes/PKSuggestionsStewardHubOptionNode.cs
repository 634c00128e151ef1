/*
 * Builds the steward hub option for verifying primary key suggestions. It has no dashboard items
 * and no menu entries. Its counter comes from the primary key suggestions repository, and its view
 * is created only on first use.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Controls.InfoPanels;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Helpers;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;
using Brivitro.App.StewardHub.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.StewardHub.Models.Nodes;

public class PKSuggestionsStewardHubOptionNode : StewardHubOptionNode
{
	private readonly IUnitOfWork unitOfWork;

	public override string DisplayName => "Verify suggestions";
	public override bool ShouldShowMenu => false;

	public PKSuggestionsStewardHubOptionNode(INodeIndexGenerator indexGenerator,
		IUnitOfWork unitOfWork,
		ISynchronizationController synchronizationController,
		IStewardHubService stewardHubService,
		ICancellationController cancellationController) : base(indexGenerator)
	{
		this.unitOfWork = unitOfWork;
		// The lambda captures the services, so the suggestions control is built when the lazy
		// value is first read.
		boundedControl = new Lazy<BaseStewardHubOptionView>(() => new PrimaryKeysSuggestionsControl(unitOfWork,
				cancellationController, synchronizationController, stewardHubService));
		this.unitOfWork = unitOfWork;
	}

	/// <summary>
	/// Always returns an empty array, so the parent dashboard shows nothing for this option.
	/// </summary>
	public override async ValueTask<IList<DashboardItemBase>> GetDashboardItemListForParentAsync(CancellationTokenSource cancellationTokenSource)
		=> await ValueTask.FromResult(Array.Empty<DashboardItemBase>());

	public override string GetCounterInfo(int numberOfLinkedColumns)
		 => null;

	public override async Task<IEnumerable<IStewardHubNavigationObject>> GetObjectsForMenuAsync(CancellationToken cancellationToken)
	{
		return await Task.FromResult(Enumerable.Empty<IStewardHubNavigationObject>());
	}

	public override async Task RefreshCounterAsync(CancellationToken cancellationToken)
	{
		// Counter holds the repository's suggestion count for the given token.
		this.Counter = await unitOfWork.StewardHub.PrimaryKeySuggestionsRepository.GetSuggestionsCounterAsync(cancellationToken);
	}
}
