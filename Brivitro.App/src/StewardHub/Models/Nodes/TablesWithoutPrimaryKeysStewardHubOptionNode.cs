/*
 * Option node that reports, for each database, how many table objects are missing a primary key.
 * It builds one progress row per database and one per qualifying object type. Its dashboard item
 * is built once in the constructor; each dashboard request recomputes the rows from the unit of
 * work and the navigation data layer and loads them into that same item. The node has no menu and
 * no counter text. Its counter comes from the primary-key repository.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Controls.InfoPanels;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Enums;
using Brivitro.App.StewardHub.Extensions;
using Brivitro.App.StewardHub.Helpers;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.StewardHub.Models.Nodes;

public class TablesWithoutPrimaryKeysStewardHubOptionNode : StewardHubOptionNode
{
    private readonly IUnitOfWork unitOfWork;
    private readonly INavigationDataLayerController navigationDataLayerController;
    private readonly DashboardItemPKSummary dashboardItem;

    public override string DisplayName => "Create manually";
    public override bool ShouldShowMenu => false;

    public TablesWithoutPrimaryKeysStewardHubOptionNode(
        INodeIndexGenerator indexGenerator,
        IUnitOfWork unitOfWork,
        IStewardHubNavigationController stewardHubNavigationController,
        INavigationDataLayerController navigationDataLayerController,
        ISynchronizationController synchronizationController,
        ICancellationController cancellationController
    )
        : base(indexGenerator)
    {
        // The view is wrapped in a Lazy, so the control is constructed only when the bound control
        // is first read.
        boundedControl = new Lazy<BaseStewardHubOptionView>(() =>
            new PrimaryKeyTablesControl(unitOfWork, cancellationController, synchronizationController));

        this.unitOfWork = unitOfWork;
        this.navigationDataLayerController = navigationDataLayerController;

        // This item is created once and reused: every call to GetDashboardItemListForParentAsync
        // sets it up again with fresh rows.
        dashboardItem = new DashboardItemPKSummary(stewardHubNavigationController, SharedDatabaseClassEnum.DatabaseClass.All)
        {
            Dock = System.Windows.Forms.DockStyle.Fill
        };
    }

    public override async ValueTask<IList<DashboardItemBase>> GetDashboardItemListForParentAsync(
        CancellationTokenSource cancellationTokenSource)
    {
        List<IStewardHubDashboardProgressRow> rows =
            await PrepareDataForDashboardAsync(cancellationTokenSource);

        dashboardItem.SetupForPrimaryKeys(rows);

        // The result always holds exactly one item, the shared summary item.
        return new[] { dashboardItem };
    }

    /// <summary>
    /// Builds the progress rows from four sources: the database menu objects, the
    /// missing-primary-key rows grouped by database, the primary-key suggestions, and the ids of
    /// tables that have at least one column. For each database, the rows for its object types are
    /// added first and the database row last.
    /// </summary>
    private async Task<List<IStewardHubDashboardProgressRow>> PrepareDataForDashboardAsync(CancellationTokenSource cancellationTokenSource)
    {
        var rows = new List<IStewardHubDashboardProgressRow>();

        var allDatabases = navigationDataLayerController.GetDatabaseMenuObjects();

        var missingPrimaryKeyGrouped
            = await unitOfWork.StewardHub.PrimaryKeys.GetMissingPrimaryKeyGroupedAsync(
                cancellationTokenSource.Token);

        // Turns the flat missing-key rows into a lookup keyed by DatabaseId, so each database can
        // find its own rows without scanning the whole list again.
        Dictionary<int, List<ObjectsLinkedToDomainAreaSummaryRow>> primaryKeysTablesCountGroupped
            = missingPrimaryKeyGrouped
                .GroupBy(x => x.DatabaseId)
                .ToDictionary(x => x.Key,
                    y => y.ToList());

        var suggestions = await unitOfWork.StewardHub.PrimaryKeySuggestionsRepository
            .GetSuggestionsForDashboardAsync(cancellationTokenSource.Token);

        var tableIds = await unitOfWork.Table
            .GetIdsTablesWithAtLeastOneColumnAsync(cancellationTokenSource.Token);

        foreach (var database in allDatabases.Values)
        {
            // A database is included only if at least one of its object types has unique-key
            // support and it has at least one menu object; otherwise it produces no rows.
            if (navigationDataLayerController.GetExistingMenuObjectsByDatabaseId(database.Id)
                .Any(x =>
                    ObjectTypeSupportHelper.GetSharedSupport(x.Key).HasUniqueKeys))
            {
                if (navigationDataLayerController.GetExistingMenuObjectsByDatabaseId(database.Id)
                        .Sum(x => x.Value.Count) > 0)
                {
                    SuggestionsPrimaryKeysProgressObjectRow
                        databaseRow = new SuggestionsPrimaryKeysProgressObjectRow(database.Id,
                            database.ObjectTypeEnum,
                            database.ObjectTypeEnum,
                            database.DisplayName, database.DatabaseType, "Create")
                        {
                            HasSuggestions =
                                !suggestions.IsNullOrEmpty() &&
                                suggestions.Any(x => x.ObjectDocumentationId == database.Id)
                        };

                    // Keeps only the menu object groups whose type maps to the "tables" table
                    // name. Only these groups get per-type rows.
                    var objectsWithUniqueKeySupport =
                        navigationDataLayerController.GetExistingMenuObjectsByDatabaseId(database.Id)
                            .Where(x =>
                                SharedObjectTypeEnum.TypeTableName(x.Key) == "tables");
                    // A database with no missing-key rows gets an empty list, so the counts below
                    // come out as 0.
                    List<ObjectsLinkedToDomainAreaSummaryRow> missingPrimaryKeyGroupedForDatabase =
                        primaryKeysTablesCountGroupped?.GetValueOrDefault(
                            database.DatabaseId, []);
                    var typesWithCount
                        = GetTableLikeObjectsWithColumnsCount(
                            objectsWithUniqueKeySupport, tableIds);

                    foreach (var typeWithCount in typesWithCount)
                    {
                        var type = typeWithCount.Key;
                        SuggestionsPrimaryKeysProgressObjectRow
                            objectRow = new SuggestionsPrimaryKeysProgressObjectRow(database.Id,
                                type, SharedObjectTypeEnum.ObjectType.ObjectTypeDatabase,
                                SharedObjectTypeEnum.TypeToStringForMenu(type), "Create")
                            {
                                HasSuggestions = !suggestions.IsNullOrEmpty() && suggestions.Any(x =>
                                    x.ObjectDocumentationId == database.Id &&
                                    x.ObjectTypeEnum == type)
                            };

                        // The missing count for this type, or 0 when this type has no missing-key
                        // row. For example, if a type has 10 menu objects, 8 of them are in
                        // tableIds and 3 have missing keys, both calls below receive 3 and 8. The
                        // database row therefore adds up the counts of all its types.
                        var numberOfTables =
                            missingPrimaryKeyGroupedForDatabase?.FirstOrDefault(x => x.ObjectTypeEnum == type)?.Count
                            ?? 0;
                        objectRow.AddProgressCount(numberOfTables, typeWithCount.Value);
                        databaseRow.AddProgressCount(numberOfTables, typeWithCount.Value);
                        rows.Add(objectRow);
                    }

                    rows.Add(databaseRow);
                }
            }
        }

        return rows;
    }

    /// <summary>
    /// This option shows no counter text.
    /// </summary>
    public override string GetCounterInfo(int numberOfLinkedColumns) => null;

    public override async Task<IEnumerable<IStewardHubNavigationObject>> GetObjectsForMenuAsync(
        CancellationToken cancellationToken)
    {
        return await Task.FromResult(Enumerable.Empty<IStewardHubNavigationObject>());
    }

    public override async Task RefreshCounterAsync(CancellationToken cancellationToken)
    {
        Counter = await unitOfWork.StewardHub.PrimaryKeys.GetCounterAsync(cancellationToken);
    }

    /// <summary>
    /// For each type, counts only the objects whose Id is in tableIds, meaning tables with at least
    /// one column. Every type group gets an entry, even when its count is 0.
    /// </summary>
    private static Dictionary<SharedObjectTypeEnum.ObjectType, int> GetTableLikeObjectsWithColumnsCount(
        IEnumerable<KeyValuePair<SharedObjectTypeEnum.ObjectType, HashSet<Model.Data.Common.Objects.ObjectForMenuObject>>> allObjectsInDatabase,
        HashSet<int> tableIds)
    {
        return allObjectsInDatabase.ToDictionary(typeGroup => typeGroup.Key,
            typeGroup => typeGroup.Value.Where(objectForMenuObject => tableIds.Contains(objectForMenuObject.Id))
                .Count());
    }
}
