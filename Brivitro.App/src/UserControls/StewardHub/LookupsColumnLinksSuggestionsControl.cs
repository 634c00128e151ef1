/*
 * Shows one lookup's link suggestions in a Steward Hub option view and lets the user link or
 * reject the selected ones. The hub passes the focused row to SetParametersAsync, which stores the
 * lookup, updates the header and loads the suggestions through the virtual
 * GetDetailsDataSourceAsync into the view given earlier to SetLinkedObjectsSuggestionsView. The
 * lookup and that view are state shared by every other method, so the view has to be set before
 * parameters arrive or nothing is loaded. Approve and reject ask for confirmation, call the hub
 * service, mark the rows in memory and then run CheckCompletion, which updates the buttons and
 * reports a finished lookup. Subclasses override the data source, the texts and both actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.StewardHub.Controls;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Services;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Model.Data.StewardHub.Interfaces;
using Brivitro.Model.Data.StewardHub.Models;
using DevExpress.XtraEditors;

namespace Brivitro.App.UserControls.StewardHub
{
    /// <summary>
    /// Steward Hub view for one lookup and the objects suggested as its links: the linked view
    /// (columns here, terms in the subclass) lists the suggestions, and the buttons link the
    /// selected ones to the lookup or reject them.
    /// </summary>
    public class LookupsColumnLinksSuggestionsControl : BaseStewardHubOptionView
    {
        /// <summary>
        /// Reads the suggested columns and writes the column links to the lookup; the status of the
        /// suggestions themselves goes through stewardHubService.
        /// </summary>
        protected readonly IUnitOfWork unitOfWork;
        protected readonly IStewardHubService stewardHubService;
        protected readonly IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory;

        /// <summary>
        /// Set through SetLinkedObjectsSuggestionsView; while it is null, SetParametersAsync loads
        /// nothing and SetButtonsState keeps both buttons disabled.
        /// </summary>
        protected LinkedObjectsSuggestionsView linkedObjectsSuggestionsView;
        /// <summary>
        /// The lookup shown; null until one is chosen.
        /// </summary>
        protected LookupForStewardHub lookup;

        private readonly LabelControl infoLabelControl = new LabelControl { Dock = DockStyle.Top, AutoSize = false, Height = 28 };
        private readonly Panel linkedViewPanel = new Panel { Dock = DockStyle.Fill };
        /// <summary>
        /// With right-to-left flow the first button added sits at the right edge, so Reject ends up
        /// rightmost and Link to its left.
        /// </summary>
        private readonly FlowLayoutPanel buttonsPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        private readonly SimpleButton approveSimpleButton = new SimpleButton { Text = "Link selected", Width = 110 };
        private readonly SimpleButton rejectSimpleButton = new SimpleButton { Text = "Reject selected", Width = 110 };
        private readonly ToolTip buttonsToolTip = new ToolTip();

        /// <summary>
        /// Virtual so a subclass can word the empty-state header and the disabled-button hint for
        /// its own kind of object.
        /// </summary>
        protected virtual string NoObjectSelectedInfo => "🛈 Select a lookup on the left to see its details and suggestions.";
        protected virtual string ButtonTooltipSelectObjects => "Please select some columns first.";

        public LookupsColumnLinksSuggestionsControl(IUnitOfWork unitOfWork, IStewardHubService stewardHubService, IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory)
        {
            this.unitOfWork = unitOfWork;
            this.stewardHubService = stewardHubService;
            this.concurrentUnitOfWorkFactory = concurrentUnitOfWorkFactory;

            // Added in this order because of the right-to-left flow of the button bar.
            buttonsPanel.Controls.Add(rejectSimpleButton);
            buttonsPanel.Controls.Add(approveSimpleButton);
            // The fill panel is added first because WinForms docks the last-added controls first;
            // the label and the button bar take their edges and the panel fills what is left.
            Controls.Add(linkedViewPanel);
            Controls.Add(buttonsPanel);
            Controls.Add(infoLabelControl);

            // ApproveAsync catches its own exceptions, so this handler awaits it without a try
            // block.
            approveSimpleButton.Click += async (s, e) => await ApproveAsync();
            rejectSimpleButton.Click += async (s, e) =>
            {
                // RejectAsync lets exceptions through, so they are handled here; an exception
                // escaping an async void handler would not return to any caller.
                try
                {
                    await RejectAsync();
                }
                catch (Exception ex)
                {
                    GeneralExceptionHandling.Handle(ex, FindForm());
                }
            };
            // The lookup is still null here, so the control starts with the hint text, a hidden
            // list and disabled buttons.
            ShowLookup();
        }

        /// <summary>
        /// Puts the view that lists the suggested links (columns or terms) into the control.
        /// </summary>
        public void SetLinkedObjectsSuggestionsView(LinkedObjectsSuggestionsView linkedObjectsSuggestionsView)
        {
            // The old view is unhooked and taken out of the panel first, so its selection changes
            // no longer drive the buttons and only one view is shown.
            if (this.linkedObjectsSuggestionsView != null)
            {
                this.linkedObjectsSuggestionsView.ColumnsSelectionChanged -= SetButtonsState;
                linkedViewPanel.Controls.Remove(this.linkedObjectsSuggestionsView);
            }

            this.linkedObjectsSuggestionsView = linkedObjectsSuggestionsView;
            linkedObjectsSuggestionsView.Dock = DockStyle.Fill;
            linkedObjectsSuggestionsView.ColumnsSelectionChanged += SetButtonsState;
            linkedViewPanel.Controls.Add(linkedObjectsSuggestionsView);
            // Evaluated at once so the buttons match the new view's current selection.
            SetButtonsState();
        }

        /// <summary>
        /// Shows the lookup given (a lookup row of the Steward Hub); anything else clears the view.
        /// </summary>
        public override async Task SetParametersAsync(object focusedObject, CancellationTokenSource cancellationTokenSource)
        {
            // The as cast turns any object that is not a lookup row into null, which takes the
            // clearing path below.
            lookup = focusedObject as LookupForStewardHub;
            // Runs before the load so the header and panel visibility follow the new row even if
            // the load is cancelled.
            ShowLookup();
            if (lookup == null || linkedObjectsSuggestionsView == null)
            {
                // A null data source empties the grid so the previous lookup's suggestions are not
                // left on screen.
                linkedObjectsSuggestionsView?.SetDataSource(null);
                return;
            }

            try
            {
                // Without a token source the load cannot be cancelled.
                IList dataSource = await GetDetailsDataSourceAsync(lookup, cancellationTokenSource?.Token ?? CancellationToken.None);
                linkedObjectsSuggestionsView.SetDataSource(dataSource);
                SetButtonsState();
            }
            catch (OperationCanceledException)
            { }
        }

        /// <summary>
        /// The hub's own approve and reject commands go through the same confirmation paths as the
        /// buttons.
        /// </summary>
        public override Task ApproveCurrentObjectAsync()
        {
            return ApproveAsync();
        }

        public override Task RejectCurrentObjectAsync()
        {
            return RejectAsync();
        }

        /// <summary>
        /// The columns suggested for the lookup.
        /// </summary>
        protected virtual async Task<IList> GetDetailsDataSourceAsync(LookupForStewardHub lookup, CancellationToken cancellationToken)
        {
            // A result that is not an IList becomes null, the same value SetParametersAsync uses
            // to clear the grid.
            return (await unitOfWork.StewardHub.LookupsColumnsSuggestions.GetSuggestedColumnsByLookupIdAsync(lookup.Id, cancellationToken)) as IList;
        }

        /// <summary>
        /// Links the selected columns to the lookup and marks their suggestions approved.
        /// </summary>
        protected virtual async Task ApproveAsync()
        {
            try
            {
                // The selection is copied before the dialog so the count shown and the rows acted
                // on after the await are the same set.
                IObjectForLinkingSuggestion[] selectedObjects = linkedObjectsSuggestionsView.SelectedObjects.ToArray();
                int selectedCount = selectedObjects.Length;
                // With 1 row selected the text reads "1 column", with 3 it reads "3 columns"; the
                // null branch adds nothing to the string.
                string userSelectionMessage = $"Are you sure you want to link {selectedCount} column{(selectedCount > 1 ? "s" : null)} " +
                    $"to the <i>{lookup.Name}</i> lookup?";
                if (GeneralMessageBoxesHandling.Show(userSelectionMessage, "Link confirmation", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, owner: FindForm()).DialogResult != DialogResult.Yes)
                {
                    return;
                }

                // The links are written before the suggestions are approved; when the service
                // returns false the method stops before marking any rows, so the grid shows them
                // unchanged.
                unitOfWork.Lookups.LinkColumnsToLookup(lookup.Id, selectedObjects.Select(x => x.Id).ToList());
                // The service receives suggestion ids, not column ids, tagged with the
                // lookup-column suggestion type.
                bool operationSucceded = await stewardHubService.ApproveObjectSuggestionsAsync(selectedObjects
                    .Select(x => x.SuggestionId).ToArray(), StewardHubService.LOOKUP_COLUMN_LINK_SUGGESTION_TYPE);
                if (operationSucceded == false)
                {
                    return;
                }

                // Rows are marked in memory instead of reloaded; clearing IsSelected empties the
                // selection, so CheckCompletion's button update disables the buttons again.
                foreach (IObjectForLinkingSuggestion linkedObject in selectedObjects)
                {
                    linkedObject.IsApproved = true;
                    linkedObject.IsSelected = false;
                }

                linkedObjectsSuggestionsView.RefreshGrid();
                CheckCompletion();
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, FindForm());
            }
        }

        /// <summary>
        /// Rejects the suggestions of the selected columns.
        /// </summary>
        protected virtual async Task RejectAsync()
        {
            // Same flow as approval, but no links are written; only the suggestions' status
            // changes.
            IObjectForLinkingSuggestion[] selectedObjects = linkedObjectsSuggestionsView.SelectedObjects.ToArray();
            int selectedCount = selectedObjects.Length;
            string userSelectionMessage =
                $"Are you sure you want to reject {selectedCount} column link suggestion{(selectedCount > 1 ? "s" : null)}?";
            if (GeneralMessageBoxesHandling.Show(userSelectionMessage, "Reject confirmation", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, owner: FindForm()).DialogResult != DialogResult.Yes)
            {
                return;
            }

            bool operationSucceded = await stewardHubService.RejectObjectSuggestionsAsync(selectedObjects
                .Select(x => x.SuggestionId).ToArray(), StewardHubService.LOOKUP_COLUMN_LINK_SUGGESTION_TYPE);
            if (operationSucceded == false)
            {
                return;
            }

            foreach (IObjectForLinkingSuggestion selectedObject in selectedObjects)
            {
                selectedObject.IsRejected = true;
                selectedObject.IsSelected = false;
            }

            linkedObjectsSuggestionsView.RefreshGrid();
            CheckCompletion();
        }

        /// <summary>
        /// When every suggestion of the lookup is approved or rejected, the lookup row is marked
        /// completed and the hub is told.
        /// </summary>
        protected void CheckCompletion()
        {
            // Runs first so the buttons reflect the cleared selection even when the lookup is not
            // yet finished.
            SetButtonsState();
            // The != true test covers both a missing view and a view with rows still pending.
            if (lookup == null || linkedObjectsSuggestionsView?.EverythingProcessed != true)
            {
                return;
            }

            // When the lookup also implements IStewardHubNavigationObject, the flag is set through
            // that interface; otherwise it is set through the class's own Completed property.
            if (lookup is IStewardHubNavigationObject navigationObject)
            {
                navigationObject.Completed = true;
            }
            else
            {
                lookup.Completed = true;
            }

            OnRowCompleted();
        }

        private void ShowLookup()
        {
            infoLabelControl.Text = lookup == null ? NoObjectSelectedInfo : $"Lookup: {lookup.Name}";
            // With no lookup the list is hidden, so only the hint text shows.
            linkedViewPanel.Visible = lookup != null;
            SetButtonsState();
        }

        private void SetButtonsState()
        {
            // True only with a lookup, a view and at least one selected row; a view with 2 rows
            // selected but no lookup still gives false.
            bool anySelected = lookup != null && linkedObjectsSuggestionsView?.SelectedObjects?.Any() == true;
            approveSimpleButton.Enabled = anySelected;
            rejectSimpleButton.Enabled = anySelected;
            string tooltip = anySelected ? null : ButtonTooltipSelectObjects;
            // The hint goes on the panel behind the buttons rather than on the buttons themselves;
            // a null text removes it once something is selected.
            buttonsToolTip.SetToolTip(buttonsPanel, tooltip);
        }
    }
}
