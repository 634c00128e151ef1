/*
 * Shows term link suggestions for a selected lookup and lets the user approve or reject them in
 * the inherited suggestions view. Details are loaded through a short-lived concurrent unit of
 * work. Approval writes links through the control's shared unit of work and then reports to the
 * steward hub service under the "lookup_terms" key. Both actions ask for confirmation and act on
 * the view's current selection. They then mark the affected rows, clear their selection, refresh
 * the grid and call CheckCompletion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Autofac.Features.OwnedInstances;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Extensions;
using Brivitro.App.Glossaries;
using Brivitro.App.StewardHub.Services;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls.StewardHub;
using Brivitro.CustomControls;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Lookups;
using Brivitro.Model.Data.StewardHub.Interfaces;
using Brivitro.Model.Data.StewardHub.Models;
using DevExpress.XtraEditors;

namespace Brivitro.App.StewardHub.Controls.OptionViews
{
    /// <summary>
    /// Reuses the column-links suggestions control, overriding only the texts, the details data
    /// source and the approve and reject actions for terms.
    /// </summary>
    public class LookupsTermLinksSuggestionsControl : LookupsColumnLinksSuggestionsControl
    {
        public LookupsTermLinksSuggestionsControl(IUnitOfWork unitOfWork, IStewardHubService stewardHubService, IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory)
            : base(unitOfWork, stewardHubService, concurrentUnitOfWorkFactory)
        {
        }

        protected override string NoObjectSelectedInfo => "🛈 Select a lookup on the left to see its details and suggestions.";
        protected override string ButtonTooltipSelectObjects => "Please select some terms first.";

        /// <summary>
        /// Each load creates its own owned unit of work, which is disposed when the method returns
        /// after the query completes; the result is converted with as, so a result that is not an
        /// IList yields null.
        /// </summary>
        protected override async Task<IList> GetDetailsDataSourceAsync(LookupForStewardHub lookup, CancellationToken cancellationToken)
        {
            using Owned<IConcurrentUnitOfWork> unitOfWork = concurrentUnitOfWorkFactory.Create();
            return await unitOfWork.Value.StewardHub.LookupsTermsSuggestions.GetSuggestedTermsByLookupIdAsync(lookup.Id, cancellationToken) as IList;
        }

        protected override async Task ApproveAsync()
        {
            try
            {
                int selectedCount = linkedObjectsSuggestionsView.SelectedObjects.Count();
                // The plural suffix is added only when more than one item is selected: 1 gives
                // "term", 3 gives "terms" and 0 gives "term".
                string userSelectionMessage = $"Are you sure you want to link {selectedCount} term{(selectedCount > 1 ? "s" : null)} " +
                    $"to the <i>{lookup.Name}</i> lookup?";
                if (GeneralMessageBoxesHandling.Show(userSelectionMessage, "Link confirmation", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, owner: FindForm()).DialogResult != DialogResult.Yes)
                {
                    return;
                }
                // Each selected id is used as a term id and linked to the current lookup with the
                // object type "LOOKUP".
                foreach (int sourceObjectId in linkedObjectsSuggestionsView.SelectedObjectsIds)
                {
                    GlossaryMappingService glossaryMappingService = new(unitOfWork);
                    glossaryMappingService.InsertDataLink(new DataLinkObjectBase(objectId: lookup.Id, objectType: "LOOKUP", termId: sourceObjectId));
                }

                // Reads back the lookup's linked terms so that only suggestions whose link now
                // exists are approved; a selected term missing from this list stays unapproved and
                // selected.
                List<int> termsLinkedToLookupIds = await unitOfWork.Lookups.GetLinkedTermsIdsAsync(lookup.Id);
                IObjectForLinkingSuggestion[] linkedObjects = linkedObjectsSuggestionsView.SelectedObjects
                    .Where(x => termsLinkedToLookupIds.Contains(x.Id)).ToArray();

                bool operationSucceded = await stewardHubService.ApproveObjectSuggestionsAsync(linkedObjects
                    .Select(x => x.SuggestionId).ToArray(), "lookup_terms");
                // On a reported failure the rows are left unchanged, although the links inserted
                // above remain.
                if (operationSucceded == false)
                {
                    return;
                }
                foreach (IObjectForLinkingSuggestion linkedObject in linkedObjects)
                {
                    linkedObject.IsApproved = true;
                    linkedObject.IsSelected = false;
                }

                linkedObjectsSuggestionsView.RefreshGrid();
                CheckCompletion();
            }
            catch (Exception ex) when (ex.IsOperationCanceled())
            { }
            catch (Exception ex)
            {
                // Cancellation is swallowed silently by the filter above; any other failure,
                // including one during link insertion, goes to the general handler with this
                // control's form as owner.
                GeneralExceptionHandling.Handle(ex, FindForm());
            }
        }

        protected override async Task RejectAsync()
        {
            int selectedCount = linkedObjectsSuggestionsView.SelectedObjects.Count();
            string userSelectionMessage =
                $"Are you sure you want to reject {selectedCount} term link suggestion{(selectedCount > 1 ? "s" : null)}?";
            // Confirmation happens before the try block, so declining shows no progress form and
            // leaves the owner enabled.
            Form owner = FindForm();
            if (GeneralMessageBoxesHandling.Show(userSelectionMessage, "Reject confirmation", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, owner: owner).DialogResult != DialogResult.Yes)
            {
                return;
            }

            try
            {
                ProgressWaitFormInvoker.ShowMarqueeProgressWaitForm(owner, new ProgressWaitFormSettings
                {
                    FormTitle = "Steward Hub",
                    ProgressLabel = "Rejecting suggestions, please wait..."
                });
                // The owner form stays disabled while the rejection call runs. The finally block
                // re-enables it and closes the progress form after success, after the early return
                // on a failed result, and after an exception, which is not caught here and
                // propagates to the caller.
                owner.Enabled = false;

                // Rejects the view's selected suggestion ids directly, unlike approval, which
                // keeps only the terms whose links were confirmed as written.
                bool operationSucceded = await stewardHubService.RejectObjectSuggestionsAsync(linkedObjectsSuggestionsView.SelectedSuggestionsIds
                    .ToArray(), "lookup_terms");
                if (operationSucceded == false)
                {
                    return;
                }
                foreach (IObjectForLinkingSuggestion selectedObject in linkedObjectsSuggestionsView.SelectedObjects)
                {
                    selectedObject.IsRejected = true;
                    selectedObject.IsSelected = false;
                }

                linkedObjectsSuggestionsView.RefreshGrid();
                CheckCompletion();
            }
            finally
            {
                ProgressWaitFormInvoker.CloseProgressWaitForm();
                owner.Enabled = true;
            }
        }
    }
}
