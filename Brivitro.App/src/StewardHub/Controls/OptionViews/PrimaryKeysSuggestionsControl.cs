/*
 * Shows one row per column suggested as a primary key for the chosen documentations. The user
 * ticks rows, may edit the key name, and then creates or rejects the ticked keys. Rows come from
 * the suggestions repository as TableSuggestionRow objects, and the two buttons call
 * ApproveCurrentObjectAsync and RejectCurrentObjectAsync. Both actions first commit the open cell
 * editor and act only on ticked rows. They report the decision to the steward hub service by
 * distinct suggestion id, then untick the rows, set their approval flag, refresh the grid and call
 * OnRowCompleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Extensions;
using Brivitro.App.StewardHub.Models;
using Brivitro.App.StewardHub.Services;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Shared.Enums;

namespace Brivitro.App.StewardHub.Controls.OptionViews
{
    /// <summary>
    /// Steward Hub view of the columns suggested as primary keys in one documentation: the ticked
    /// suggestions are created as primary keys (approved) or rejected.
    /// </summary>
    public class PrimaryKeysSuggestionsControl : BaseStewardHubObjectsGridView
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IStewardHubService stewardHubService;

        protected override IEnumerable<SharedObjectTypeEnum.ObjectType> HandledObjectTypes =>
            Enum.GetValues<SharedObjectTypeEnum.ObjectType>()
                .Where(x => SharedObjectTypeEnum.IsTableLikeObject(x) && ObjectTypeSupportHelper.GetSharedSupport(x).HasUniqueKeys);

        public PrimaryKeysSuggestionsControl(IUnitOfWork unitOfWork, ICancellationController cancellationController,
            ISynchronizationController synchronizationController, IStewardHubService stewardHubService)
            : base(synchronizationController, cancellationController)
        {
            this.unitOfWork = unitOfWork;
            this.stewardHubService = stewardHubService;

            // The tick column and the key name are the only cells the user can edit; the 30-pixel
            // width fits just the check box.
            AddColumn(nameof(TableSuggestionRow.IsSelected), " ", editable: true).Width = 30;
            AddColumn(nameof(TableSuggestionRow.ObjectNode), "Object");
            AddColumn(nameof(TableSuggestionRow.KeyName), "Key name", editable: true);
            AddColumn(nameof(TableSuggestionRow.ColumnName), "Column");
            AddColumn(nameof(TableSuggestionRow.ColumnDataType), "Data type");
            AddColumn(nameof(TableSuggestionRow.DocumentationNode), "Documentation");
            AddButton("Reject selected", RejectCurrentObjectAsync);
            AddButton("Create keys", ApproveCurrentObjectAsync);
        }

        protected override async Task<IList> LoadRowsAsync(HashSet<string> objectTypes, List<int> databaseIds, CancellationToken cancellationToken)
        {
            // A null result from the repository becomes an empty list, so Select never runs on
            // null.
            return ((await unitOfWork.StewardHub.PrimaryKeySuggestionsRepository.GetSuggestionsColumnsAsync(objectTypes, databaseIds, cancellationToken))
                    ?? Enumerable.Empty<Model.Data.StewardHub.Models.SuggestionsColumns>())
                .Select(x => new TableSuggestionRow(x))
                .ToList();
        }

        /// <summary>
        /// Creates the primary keys of the ticked suggestions and marks them approved.
        /// </summary>
        public override async Task ApproveCurrentObjectAsync()
        {
            // Commits a cell that is still being edited, so a tick or key name entered just before
            // the click is included.
            gridView.PostEditor();
            List<TableSuggestionRow> selectedRows = GetSelectedRows<TableSuggestionRow>().ToList();
            if (selectedRows.Count == 0)
            {
                return;
            }

            // Keys are inserted first. If the approval call then returns false, the method stops
            // and leaves the rows unchanged.
            await stewardHubService.PrimaryKeysSuggestionsService.InsertPrimaryKeysAsync(selectedRows, cancellationController?.CancellationToken ?? CancellationToken.None);
            if (!await stewardHubService.ApproveObjectSuggestionsAsync(GetSuggestionIds(selectedRows), StewardHubService.PRIMARY_KEY_SUGGESTION_TYPE))
            {
                return;
            }

            // Unticking the rows keeps them from being sent again on the next click.
            foreach (TableSuggestionRow row in selectedRows)
            {
                row.IsSelected = false;
                row.IsApproved = true;
            }

            gridView.RefreshData();
            OnRowCompleted();
        }

        /// <summary>
        /// Rejects the ticked suggestions after the user confirms it.
        /// </summary>
        public override async Task RejectCurrentObjectAsync()
        {
            gridView.PostEditor();
            List<TableSuggestionRow> selectedRows = GetSelectedRows<TableSuggestionRow>().ToList();
            // Nothing is asked when no row is ticked, and any answer other than Yes cancels.
            // Example: 1 ticked row asks about "1 primary key suggestion", 2 ticked rows about "2
            // primary key suggestions".
            if (selectedRows.Count == 0
                || GeneralMessageBoxesHandling.Show($"Are you sure you want to reject {selectedRows.Count} primary key suggestion{(selectedRows.Count > 1 ? "s" : null)}?",
                    "Reject confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, owner: FindForm()).DialogResult != DialogResult.Yes)
            {
                return;
            }

            // Rejecting inserts no keys, and a false result leaves the rows as they were.
            if (!await stewardHubService.RejectObjectSuggestionsAsync(GetSuggestionIds(selectedRows), StewardHubService.PRIMARY_KEY_SUGGESTION_TYPE))
            {
                return;
            }

            foreach (TableSuggestionRow row in selectedRows)
            {
                row.IsSelected = false;
                row.IsApproved = false;
            }

            gridView.RefreshData();
            OnRowCompleted();
        }

        protected override string GetRowsInfo(int count)
        {
            return $"{count} primary key suggestion{(count == 1 ? null : "s")}";
        }

        private static int[] GetSuggestionIds(IEnumerable<TableSuggestionRow> rows)
        {
            // Several rows can carry the same suggestion id, so ids are deduplicated. Example:
            // rows with ids 5, 5 and 7 send [5, 7].
            return rows.Select(x => x.ColumnPKSuggestion.SuggestionId).Distinct().ToArray();
        }
    }
}
