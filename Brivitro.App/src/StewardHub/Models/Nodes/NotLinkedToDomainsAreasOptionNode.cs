/*
 * Builds the steward hub option for linking objects to domains of one database class, and a
 * dashboard summary of how far each database and glossary has progressed. A dashboard request goes
 * through PrepareDataForDashboardAsync. That method fetches summary rows from the repository once,
 * groups them by DatabaseId, and passes the dictionary first to the database pass and then to the
 * glossary pass. Both passes add their progress rows to one list, which the single reused
 * dashboard item then receives. Cancellation is polled between items, so a cancelled request still
 * returns the rows built so far. The option view is created lazily, on first use, from the
 * constructor's services.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Controls.InfoPanels;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Controls.StewardHubTasks;
using Brivitro.App.StewardHub.Helpers;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Import.Enums;

namespace Brivitro.App.StewardHub.Models.Nodes;

public class NotLinkedToDomainsAreasOptionNode : StewardHubOptionNode
{
	private readonly IUnitOfWork unitOfWork;
	private readonly INavigationDataLayerController navigationDataLayerController;
	private readonly SharedDatabaseClassEnum.DatabaseClass domainClass;
	private readonly DashboardItemLinkedObjectsSummary dashboardItem;

	public override string DisplayName => string.Format("Link objects");
	public override string DisplayNameForDockPanel => "Link objects to domains";
	public override bool ShouldShowMenu => false;

	public NotLinkedToDomainsAreasOptionNode(INodeIndexGenerator indexGenerator,
		IUnitOfWork unitOfWork,
		IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory,
		INavigationDataLayerController navigationDataLayerController,
		INavigationController navigationController,
		IStewardHubNavigationController stewardHubNavigationController,
		ISynchronizationController synchronizationController,
		ICancellationController cancellationController,
		SharedDatabaseClassEnum.DatabaseClass domainClass) : base(indexGenerator)
	{
		// The lambda captures the constructor arguments, so the control is built only when the
		// lazy value is first read.
		boundedControl = new Lazy<BaseStewardHubOptionView>(() => new NotLinkedToDomainsAreasControl(
			unitOfWork, concurrentUnitOfWorkFactory, navigationController, navigationDataLayerController,
			synchronizationController, cancellationController, domainClass));
		this.unitOfWork = unitOfWork;
		this.navigationDataLayerController = navigationDataLayerController;
		this.domainClass = domainClass;
		// Created once per node and reused, so every dashboard request sets up this same instance
		// again.
		dashboardItem = new DashboardItemLinkedObjectsSummary(stewardHubNavigationController, domainClass)
		{
			Dock = System.Windows.Forms.DockStyle.Fill
		};
	}

	/// <summary>
	/// Awaits the prepared rows before touching the dashboard item, then always returns that one
	/// item, even when cancellation cut the rows short.
	/// </summary>
	public override async ValueTask<IList<DashboardItemBase>> GetDashboardItemListForParentAsync(CancellationTokenSource cancellationTokenSource)
	{
		var dashboardProgressRows = await PrepareDataForDashboardAsync(cancellationTokenSource);
		dashboardItem.SetupForUnlinkedToDomain();
		dashboardItem.Setup(dashboardProgressRows);
		return new DashboardItemLinkedObjectsSummary[] { dashboardItem };
	}

	public override async Task<IEnumerable<IStewardHubNavigationObject>> GetObjectsForMenuAsync(CancellationToken cancellationToken)
	{
		// No menu objects, which matches ShouldShowMenu being false.
		return await Task.FromResult(Enumerable.Empty<IStewardHubNavigationObject>());
	}

	public override async Task RefreshCounterAsync(CancellationToken cancellationToken)
	{
		// The counter is keyed by the identificator derived from domainClass, the same key used
		// for the dashboard summary query.
		this.Counter = await unitOfWork.StewardHub.NotLinkedToDomainsAreas.GetLinkedToDomainsCounterAsync(
			SharedDatabaseClassEnum.GetManualTypeIdentificator(domainClass),
			cancellationToken);
	}

	/// <summary>
	/// No counter info text is given for this node, whatever the argument.
	/// </summary>
	public override string GetCounterInfo(int numberOfLinkedColumns)
		=> null;

	#region DashboardReport
	/// <summary>
	/// Adds rows only for glossaries that have at least one term object; for those it adds a Term
	/// row followed by its glossary row. Glossaries with no terms add nothing. When cancellation is
	/// requested, it returns the rows collected so far.
	/// </summary>
	private List<LinkedToDomainsProgressObjectRow> PrepareGlossariesForDashboard(
		Dictionary<int, List<ObjectsLinkedToDomainAreaSummaryRow>> linkedToDomainsCountGroupped,
		CancellationTokenSource cancellationTokenSource)
	{
		var list = new List<LinkedToDomainsProgressObjectRow>();
		var docuObjs = navigationDataLayerController.GetGlossaryMenuObjects();

		foreach (var glossary in docuObjs.Values)
		{
			if (cancellationTokenSource.IsCancellationRequested)
			{
				return list;
			}
			var glossaryRow = new LinkedToDomainsProgressObjectRow(glossary.Id,
				objectTypeEnum: glossary.ObjectTypeEnum,
				parentTypeEnum: glossary.ObjectTypeEnum,
				description: glossary.DisplayName,
				databaseType: null,
				linkText: "Link");

			// The total for each progress row is the number of term objects found under this
			// glossary.
			int numberOfAllNotLinkedTerms = navigationDataLayerController.GetTermObjectsByGlossaryId(glossary.Id).Count;
			// A glossary with no summary rows for its DatabaseId gets an empty list, so its linked
			// count falls to 0.
			var allLinkedObjects = linkedToDomainsCountGroupped.GetValueOrDefault(glossary.DatabaseId) ?? new List<ObjectsLinkedToDomainAreaSummaryRow>();

			// The linked count is used only when some summary row for this DatabaseId has type
			// BusinessGlossary. For example, with 10 terms and a Term row of Count 4, progress is
			// 4/10 if a BusinessGlossary row exists and 0/10 if it does not.
			bool arePropertiesLinkedToDomains = allLinkedObjects.Any(objLinked => objLinked.ObjectTypeEnum == SharedObjectTypeEnum.ObjectType.BusinessGlossary);
			if (numberOfAllNotLinkedTerms > 0)
			{
				var objectTypeEnum = SharedObjectTypeEnum.ObjectType.Term;
				var row = new LinkedToDomainsProgressObjectRow(
					glossary.Id,
					objectTypeEnum: objectTypeEnum,
					parentTypeEnum: SharedObjectTypeEnum.ObjectType.BusinessGlossary,
					description: SharedObjectTypeEnum.TypeToStringForMenu(objectTypeEnum),
					linkText: "Link");
				// Only the first summary row of the matching type supplies Count; if there is
				// none, the count is 0.
				var linkedObjects = allLinkedObjects.FirstOrDefault(objLinked => objLinked.ObjectTypeEnum == objectTypeEnum)?.Count ?? 0;
				if (arePropertiesLinkedToDomains)
				{
					row.AddProgressCount(linkedObjects, numberOfAllNotLinkedTerms);
					glossaryRow.AddProgressCount(linkedObjects, numberOfAllNotLinkedTerms);
				}
				else
				{
					row.AddProgressCount(0, numberOfAllNotLinkedTerms);
					glossaryRow.AddProgressCount(0, numberOfAllNotLinkedTerms);
				}
				list.Add(row);
				list.Add(glossaryRow);
			}
		}
		return list;
	}

	/// <summary>
	/// For each database with menu objects, adds one row per object type, then the database row.
	/// The database row gets one AddProgressCount call per type. Cancellation is checked before
	/// each type, and returning early leaves out the current database's row.
	/// </summary>
	private List<LinkedToDomainsProgressObjectRow> PrepareDatabasesForDashboard(
		Dictionary<int, List<ObjectsLinkedToDomainAreaSummaryRow>> linkedToDomainsCountGroupped,
		CancellationTokenSource cancellationTokenSource)
	{
		var list = new List<LinkedToDomainsProgressObjectRow>();
		var databases = navigationDataLayerController.GetDatabaseMenuObjects();

		foreach (var db in databases.Values)
		{
			var databaseRow = new LinkedToDomainsProgressObjectRow(db.Id,
				objectTypeEnum: db.ObjectTypeEnum,
				parentTypeEnum: db.ObjectTypeEnum,
				description: db.DisplayName,
				databaseType: db.DatabaseType,
				linkText: "Link");
			var menuObjects = navigationDataLayerController.GetExistingMenuObjectsByDatabaseId(db.Id);
			// A database whose menu object lists are all empty is skipped before its summary rows
			// are looked up.
			if (menuObjects.Sum(x => x.Value.Count) == 0)
			{
				continue;
			}
			var allLinkedObjsToDomains = linkedToDomainsCountGroupped.GetValueOrDefault(db.DatabaseId) ?? new List<ObjectsLinkedToDomainAreaSummaryRow>();
			// Linked counts are used only if this database has a summary row of type Table.
			// Otherwise every row shows 0 linked against its total.
			bool areTablesLinkedToDomains = allLinkedObjsToDomains.Any(objLinked => objLinked.ObjectTypeEnum == SharedObjectTypeEnum.ObjectType.Table);
			foreach (var mos in menuObjects)
			{
				if (cancellationTokenSource.IsCancellationRequested)
				{
					return list;
				}
				var objectTypeEnum = mos.Key;
				var row = new LinkedToDomainsProgressObjectRow(
					db.Id,
					objectTypeEnum: objectTypeEnum,
					parentTypeEnum: SharedObjectTypeEnum.ObjectType.Table,
					description: SharedObjectTypeEnum.TypeToStringForMenu(objectTypeEnum),
					linkText: "Link");
				// Example: with a Table row of Count 3, 5 tables, and a Table summary row present,
				// this type's row gets 3 of 5.
				var linkedObjects = allLinkedObjsToDomains.FirstOrDefault(objLinked => objLinked.ObjectTypeEnum == objectTypeEnum)?.Count ?? 0;
				if (areTablesLinkedToDomains)
				{
					row.AddProgressCount(linkedObjects, mos.Value.Count);
					databaseRow.AddProgressCount(linkedObjects, mos.Value.Count);
				}
				else
				{
					row.AddProgressCount(0, mos.Value.Count);
					databaseRow.AddProgressCount(0, mos.Value.Count);
				}
				list.Add(row);
			}
			list.Add(databaseRow);
		}
		return list;
	}

	/// <summary>
	/// GroupBy merges summary rows that share a DatabaseId into one list, so ToDictionary never
	/// meets a duplicate key. Database rows always come before glossary rows.
	/// </summary>
	private async Task<List<IStewardHubDashboardProgressRow>> PrepareDataForDashboardAsync(CancellationTokenSource cts)
	{
		List<IStewardHubDashboardProgressRow> rows = new List<IStewardHubDashboardProgressRow>();
		var linkedToDomainsCountGroupped = (await unitOfWork.StewardHub.NotLinkedToDomainsAreas.GetNotLinkedToAnyDomainAreaCountGrouppedAsync(
			SharedDatabaseClassEnum.GetManualTypeIdentificator(domainClass),
			cts.Token))
			.GroupBy(x => x.DatabaseId)
			.ToDictionary(x => x.Key, y => y.ToList());

		List<LinkedToDomainsProgressObjectRow> databasesRows = PrepareDatabasesForDashboard(linkedToDomainsCountGroupped, cts);
		rows.AddRange(databasesRows);
		// The glossary pass is skipped once cancellation is requested, so the partial database
		// rows are returned alone.
		if (cts.IsCancellationRequested)
		{
			return rows;
		}
		List<LinkedToDomainsProgressObjectRow> glossariesRows = PrepareGlossariesForDashboard(linkedToDomainsCountGroupped, cts);
		rows.AddRange(glossariesRows);

		return rows;
	}
	#endregion DashboardReport
}
