/*
 * Supplies an option node for one custom field that reports progress in assigning it to objects.
 * The node has no menu of its own and instead provides a single dashboard item. The grouped
 * assigned counts are fetched once per dashboard request and keyed by DatabaseId. They are then
 * turned into database rows followed by glossary rows, and each row's progress is the linked count
 * against the number of objects of that type. Both builders check the cancellation source and
 * return whatever rows they have so far. The counter comes from a separate not-assigned count
 * keyed by the field name.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Controls;
using Brivitro.App.StewardHub.Controls.InfoPanels;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Helpers;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Lookups;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.StewardHub.Models.Nodes
{
    public class NotAssignedToCFOptionNode : StewardHubOptionNode
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly INavigationDataLayerController navigationDataLayerController;
        private readonly ICustomFieldsController customFieldsController;
        /// <summary>
        /// Created once in the constructor and loaded again by every dashboard request, so the same
        /// instance is returned each time.
        /// </summary>
        private readonly DashboardItemAssignedToCFObjectsSummary dashboardItem;

        public override string DisplayName => string.Format("Assign {0} to objects", CustomField.Title);
        public override string DisplayNameForDockPanel => string.Format("Assign {0} to objects", CustomField.Title);
        /// <summary>
        /// Matches GetObjectsForMenuAsync, which always yields an empty sequence.
        /// </summary>
        public override bool ShouldShowMenu => false;
        public CustomFieldObject CustomField { get; }


        public NotAssignedToCFOptionNode(INodeIndexGenerator indexGenerator,
            IUnitOfWork unitOfWork,
            INavigationDataLayerController navigationDataLayerController,
            IStewardHubNavigationController stewardHubNavigationController,
            ICustomFieldsController customFieldsController,
            NotAssignedToCFControl notAssignedToCFControl,
            CustomFieldObject customField) : base(indexGenerator)
        {
            // The control arrives already built from the caller instead of being made by a factory
            // inside the node.
            boundedControl = new Lazy<BaseStewardHubOptionView>(notAssignedToCFControl);

            this.unitOfWork = unitOfWork;
            this.navigationDataLayerController = navigationDataLayerController;
            this.customFieldsController = customFieldsController;
            this.CustomField = customField;
            this.dashboardItem = new DashboardItemAssignedToCFObjectsSummary(stewardHubNavigationController, customField)
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };
        }

        /// <summary>
        /// If cancellation hits during preparation, the item is still set up with the partial rows
        /// and returned as a one-element array.
        /// </summary>
        public override async ValueTask<IList<DashboardItemBase>> GetDashboardItemListForParentAsync(CancellationTokenSource cancellationTokenSource)
        {
            var rows = await PrepareDataForDashboardAsync(cancellationTokenSource);
            dashboardItem.Setup(rows);
            return new DashboardItemAssignedToCFObjectsSummary[1] { dashboardItem };
        }

        public override async Task<IEnumerable<IStewardHubNavigationObject>> GetObjectsForMenuAsync(CancellationToken cancellationToken)
        {
            return await Task.FromResult(Enumerable.Empty<IStewardHubNavigationObject>());
        }

        public override async Task RefreshCounterAsync(CancellationToken cancellationToken)
        {
            Counter = await unitOfWork.StewardHub.NotAssignedToCF.GetNotAssignedToCFCounterAsync(CustomField.FieldName, cancellationToken);
        }

        public override string GetCounterInfo(int numberOfLinkedColumns) => null;

        /// <summary>
        /// Glossary rows are added only when the glossary has terms and the field is visible for
        /// terms, and then the term row comes before its glossary row. For example, with 10 terms
        /// and a Term entry of 4 in the glossary's bucket, both rows receive AddProgressCount(4,
        /// 10).
        /// </summary>
        private List<AssignedToCFProgressObjectRow> PrepareGlossariesForDashboard(Dictionary<int, List<ObjectsAssignedToCFSummaryRow>> linkedToDomainsCountGroupped, CancellationTokenSource cancellationTokenSource)
        {
            var rows = new List<AssignedToCFProgressObjectRow>();
            var glossaries = navigationDataLayerController.GetGlossaryMenuObjects().Values;
            foreach (var glossary in glossaries)
            {
                // Cancellation returns the rows built for earlier glossaries.
                if (cancellationTokenSource.IsCancellationRequested)
                {
                    return rows;
                }
                var glossaryRow = new AssignedToCFProgressObjectRow(glossary.Id, glossary.ObjectTypeEnum, glossary.ObjectTypeEnum, glossary.DisplayName, null, "Assign");
                var termsCount = navigationDataLayerController.GetTermObjectsByGlossaryId(glossary.Id).Count;
                // A glossary with no bucket gets an empty list, so its linked count falls back to
                // 0.
                var assignedToCFCount = linkedToDomainsCountGroupped.GetValueOrDefault(glossary.DatabaseId, new List<ObjectsAssignedToCFSummaryRow>());
                if (termsCount > 0)
                {
                    var objectType = SharedObjectTypeEnum.ObjectType.Term;
                    var glossaryTermRow = new AssignedToCFProgressObjectRow(glossary.Id, objectType, SharedObjectTypeEnum.ObjectType.Glossary, SharedObjectTypeEnum.TypeToStringForMenu(objectType), "Assign");
                    // Takes the first entry of this type in the bucket; a missing type counts as
                    // 0.
                    int linkedCount = assignedToCFCount.FirstOrDefault(x => x.ObjectTypeEnum == objectType)?.Count ?? 0;
                    if (customFieldsController.IsCustomFieldVisible(CustomField.CustomFieldId, objectType))
                    {
                        glossaryTermRow.AddProgressCount(linkedCount, termsCount);
                        glossaryRow.AddProgressCount(linkedCount, termsCount);
                        rows.Add(glossaryTermRow);
                        rows.Add(glossaryRow);
                    }
                }
            }

            return rows;
        }

        /// <summary>
        /// Skips databases with no menu objects. For every other database, it adds one row per
        /// visible object type, then the database row, which accumulates every type row's counts.
        /// For example, tables with 5 of 20 linked and views with 2 of 8 linked give type rows 5/20
        /// and 2/8. The database row then receives AddProgressCount(5, 20) and AddProgressCount(2,
        /// 8).
        /// </summary>
        private List<AssignedToCFProgressObjectRow> PrepareDatabasesForDashboard(Dictionary<int, List<ObjectsAssignedToCFSummaryRow>> linkedToDomainsCountGroupped, CancellationTokenSource cancellationTokenSource)
        {
            // Never reassigned, so the `|=` below sets anyOfObjectForCFExists to true as soon as
            // one visible type row is added.
            var anyToShow = true;
            var rows = new List<AssignedToCFProgressObjectRow>();
            var databases = navigationDataLayerController.GetDatabaseMenuObjects().Values;
            foreach (var database in databases)
            {
                var databaseRow = new AssignedToCFProgressObjectRow(database.Id, database.ObjectTypeEnum, database.ObjectTypeEnum, database.DisplayName, database.DatabaseType, "Assign");
                var objectsForMenu = navigationDataLayerController.GetExistingMenuObjectsByDatabaseId(database.Id);
                // Sums the object counts across all types. Zero means every list is empty, and the
                // database gets no rows.
                if (objectsForMenu.Sum(x => x.Value.Count) != 0)
                {
                    var assignedToCFCount = linkedToDomainsCountGroupped.GetValueOrDefault(database.DatabaseId, new List<ObjectsAssignedToCFSummaryRow>());
                    var anyOfObjectForCFExists = false;
                    foreach (var objectForCF in objectsForMenu)
                    {
                        // Checked per object type. A cancelled run returns without the current
                        // database's row, even if some of its type rows were already added.
                        if (cancellationTokenSource.IsCancellationRequested)
                        {
                            return rows;
                        }
                        var objectType = objectForCF.Key;
                        // Extended properties never get a progress row and never add to the
                        // database totals.
                        if (objectType == SharedObjectTypeEnum.ObjectType.ExtendedProperty)
                        {
                            continue;
                        }
                        var objectsOfObjectTypeRow = new AssignedToCFProgressObjectRow(database.Id, objectType, SharedObjectTypeEnum.ObjectType.Database, SharedObjectTypeEnum.TypeToStringForMenu(objectType), "Assign");
                        int linkedCount = assignedToCFCount.FirstOrDefault(x => x.ObjectTypeEnum == objectType)?.Count ?? 0;
                        if (customFieldsController.IsCustomFieldVisible(CustomField.CustomFieldId, objectType))
                        {
                            objectsOfObjectTypeRow.AddProgressCount(linkedCount, objectForCF.Value.Count);
                            databaseRow.AddProgressCount(linkedCount, objectForCF.Value.Count);
                            anyOfObjectForCFExists |= anyToShow;
                            rows.Add(objectsOfObjectTypeRow);
                        }
                    }
                    // The database row goes after its type rows, and only if at least one type was
                    // visible.
                    if (anyOfObjectForCFExists)
                    {
                        rows.Add(databaseRow);
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// Groups the assigned-count rows by DatabaseId so each database or glossary can look up
        /// its own list. Glossaries are looked up by their DatabaseId as well, so both share one
        /// dictionary.
        /// </summary>
        private async Task<List<IStewardHubDashboardProgressRow>> PrepareDataForDashboardAsync(CancellationTokenSource cts)
        {
            var rows = new List<IStewardHubDashboardProgressRow>();
            var linkedToDomainsCountGroupped = (await unitOfWork.StewardHub.NotAssignedToCF.GetAssignedToCFCountGrouppedAsync(CustomField.FieldName, cts.Token))
                .GroupBy(x => x.DatabaseId).ToDictionary(x => x.Key, y => y.ToList());

            var databaseProgressObjects = PrepareDatabasesForDashboard(linkedToDomainsCountGroupped, cts);
            rows.AddRange(databaseProgressObjects);
            // After a cancellation during the database pass, glossaries are skipped and only the
            // database rows are returned.
            if (cts.IsCancellationRequested)
            {
                return rows;
            }

            var glossaryProgressObjects = PrepareGlossariesForDashboard(linkedToDomainsCountGroupped, cts);
            rows.AddRange(glossaryProgressObjects);
            return rows;
        }
    }
}
