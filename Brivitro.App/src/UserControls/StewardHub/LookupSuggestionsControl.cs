/*
 * Shows one Steward Hub lookup suggestion and lets the user approve or reject it.
 * SetParametersAsync keeps the focused suggestion and loads its columns into the details view. The
 * two buttons go through RunSafelyAsync to ApproveCurrentObjectAsync and RejectCurrentObjectAsync.
 * Each of these first gets the user's consent, then calls the Steward Hub service, and only when
 * the service reports success marks the suggestion approved or rejected and completed.
 * ShowSuggestedObject rebuilds the caption and the button state from the suggestion's flags after
 * every change. Captions, data access, service calls and the dialog are all protected virtual, so
 * a subclass can swap them and keep the same flow.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Autofac.Features.OwnedInstances;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.StewardHub.Controls;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Forms;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Services;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.Workflows.Controllers;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.StewardHub.Interfaces;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;

namespace Brivitro.App.UserControls.StewardHub
{
    /// <summary>
    /// Steward Hub view for one suggested lookup: it shows the columns the suggestion is based on;
    /// approving opens the dialog that creates the lookup, rejecting drops the suggestion. The terms
    /// view reuses it with its own data access and dialog.
    /// </summary>
    public class LookupSuggestionsControl : BaseStewardHubOptionView
    {
        protected readonly IUnitOfWork unitOfWork;
        protected readonly IStewardHubService stewardHubService;
        protected readonly INavigationController navigationController;
        protected readonly IMenuProgressController menuProgressController;
        protected readonly IWorkflowsDataController workflowsDataController;
        /// <summary>
        /// Used only to read the details: each read creates its own owned unit of work instead of
        /// using the shared unitOfWork.
        /// </summary>
        private readonly IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory;
        private readonly IHistoryInserterService historyInserterService;
        private readonly IDataProfilingManagerService dataProfilingManagerService;

        private readonly LabelControl infoLabelControl = new LabelControl { Dock = DockStyle.Top, AutoSize = false, Height = 28 };
        private readonly LinkedColumnsSuggestionsViewControl detailsViewControl = new LinkedColumnsSuggestionsViewControl { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel buttonsPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        private readonly SimpleButton approveSimpleButton = new SimpleButton { Text = "Approve", Width = 100 };
        private readonly SimpleButton rejectSimpleButton = new SimpleButton { Text = "Reject", Width = 100 };

        private ISuggestedObject suggestedObject;
        /// <summary>
        /// The columns loaded for the current suggestion, handed to the approve dialog. It stays
        /// null while no suggestion is shown or until the load finishes.
        /// </summary>
        private IList detailsDataSource;

        protected virtual string ListCaption => "Lookups";

        protected virtual string SingleObjectCaption => "lookup";

        protected virtual string InitialInfo => "🛈 Select a lookup suggestion on the left to see its details.";

        protected virtual SharedObjectTypeEnum.ObjectType DocumentationType => SharedObjectTypeEnum.ObjectType.Lookup;

        public LookupSuggestionsControl(IUnitOfWork unitOfWork, IStewardHubService stewardHubService, INavigationController navigationController,
            IMenuProgressController menuProgressController, IWorkflowsDataController workflowsDataController,
            IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory, IHistoryInserterService historyInserterService,
            IDataProfilingManagerService dataProfilingManagerService)
        {
            this.unitOfWork = unitOfWork;
            this.stewardHubService = stewardHubService;
            this.navigationController = navigationController;
            this.menuProgressController = menuProgressController;
            this.workflowsDataController = workflowsDataController;
            this.concurrentUnitOfWorkFactory = concurrentUnitOfWorkFactory;
            this.historyInserterService = historyInserterService;
            this.dataProfilingManagerService = dataProfilingManagerService;

            buttonsPanel.Controls.Add(rejectSimpleButton);
            // With RightToLeft flow, reject (added first) sits at the right edge and approve sits
            // to its left.
            buttonsPanel.Controls.Add(approveSimpleButton);
            // The Fill control is added first because later-added controls are docked first. The
            // label takes the top, the buttons the bottom, and the details fill the space between.
            Controls.Add(detailsViewControl);
            Controls.Add(buttonsPanel);
            Controls.Add(infoLabelControl);

            // The async lambdas are not awaited by anyone, so RunSafelyAsync catches failures and
            // passes them to GeneralExceptionHandling rather than letting them escape the click
            // event.
            approveSimpleButton.Click += async (s, e) => await RunSafelyAsync(ApproveCurrentObjectAsync);
            rejectSimpleButton.Click += async (s, e) => await RunSafelyAsync(RejectCurrentObjectAsync);
            // With no suggestion yet, this shows InitialInfo, hides the details and disables both
            // buttons.
            ShowSuggestedObject();
        }

        /// <summary>
        /// Shows the suggestion given (a suggestion row of the Steward Hub) with its details;
        /// anything else clears the view.
        /// </summary>
        public override async Task SetParametersAsync(object focusedObject, CancellationTokenSource cancellationTokenSource)
        {
            // Anything that is not an ISuggestedObject becomes null, which clears the view.
            suggestedObject = focusedObject as ISuggestedObject;
            // State and view are reset before the await, so the previous suggestion's columns and
            // buttons never show while the new ones load.
            detailsDataSource = null;
            ShowSuggestedObject();
            detailsViewControl.SetDataSource(null);
            if (suggestedObject == null)
            {
                return;
            }

            try
            {
                // A null token source falls back to CancellationToken.None. A cancelled load ends
                // silently and leaves the details view empty.
                detailsDataSource = await GetDetailsDataSourceAsync(suggestedObject, cancellationTokenSource?.Token ?? CancellationToken.None);
                detailsViewControl.SetDataSource(detailsDataSource);
            }
            catch (OperationCanceledException)
            { }
        }

        /// <summary>
        /// Opens the dialog that creates the object from the suggestion; once it is saved the
        /// suggestion is approved and the row completed.
        /// </summary>
        public override async Task ApproveCurrentObjectAsync()
        {
            // Completed or missing suggestions are ignored, since the method can also be called
            // without the buttons.
            if (suggestedObject == null || suggestedObject.Completed)
            {
                return;
            }

            using ApproveObjectSuggestionForm form = GetFormForApproving();
            // The dialog starts from the suggestion's name and the columns loaded for it.
            form.SetParameters(suggestedObject.Name, detailsDataSource);
            // Closing the dialog any way other than OK leaves the suggestion untouched.
            if (form.ShowDialog(FindForm()) != DialogResult.OK)
            {
                return;
            }

            // If the service reports failure, the suggestion stays open and its flags are
            // unchanged.
            if (!await ApproveSuggestionAsync(suggestedObject))
            {
                return;
            }

            suggestedObject.IsApproved = true;
            suggestedObject.Completed = true;
            // The saved object is read back by the id the dialog reports, through the virtual
            // GetSavedObjectFromId.
            suggestedObject.SavedObject = GetSavedObjectFromId(form.NewObjectId);
            // Redrawing before OnRowCompleted means the caption already shows "(approved)" and
            // both buttons are disabled.
            ShowSuggestedObject();
            OnRowCompleted();
        }

        /// <summary>
        /// Rejects the suggestion after the user confirms it.
        /// </summary>
        public override async Task RejectCurrentObjectAsync()
        {
            if (suggestedObject == null || suggestedObject.Completed)
            {
                return;
            }

            // Only an explicit Yes continues. The name is wrapped in i tags inside the message
            // text.
            if (GeneralMessageBoxesHandling.Show($"Are you sure you want to reject the <i>{suggestedObject.Name}</i> {SingleObjectCaption} suggestion?",
                    "Reject confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, owner: FindForm()).DialogResult != DialogResult.Yes)
            {
                return;
            }

            // As with approving, the flags change only when the service returns true.
            if (!await RejectSuggestionAsync(suggestedObject))
            {
                return;
            }

            suggestedObject.IsRejected = true;
            suggestedObject.Completed = true;
            ShowSuggestedObject();
            OnRowCompleted();
        }

        /// <summary>
        /// The columns the lookup suggestion is based on, read with its own unit of work.
        /// </summary>
        protected virtual async Task<IList> GetDetailsDataSourceAsync(ISuggestedObject suggestedObject, CancellationToken cancellationToken)
        {
            using Owned<IConcurrentUnitOfWork> ownedUnitOfWork = concurrentUnitOfWorkFactory.Create();
            // The using declaration disposes the owned unit of work only after the awaited query
            // finishes. A result that is not an IList becomes null.
            return await ownedUnitOfWork.Value.StewardHub.LookupSuggestions.GetColumnsByLookupNameAsync(suggestedObject.Name, cancellationToken) as IList;
        }

        protected virtual IObjectWithNodesForHyperlinkEdit GetSavedObjectFromId(int objectId)
        {
            return unitOfWork.Lookups.GetLookupById(objectId);
        }

        protected virtual async Task<bool> ApproveSuggestionAsync(ISuggestedObject suggestedObject)
        {
            // Sends only this suggestion's id together with the lookup suggestion type.
            return await stewardHubService.ApproveObjectSuggestionsAsync(suggestedObject.SuggestionId.YieldArray(), StewardHubService.LOOKUP_SUGGESTION_TYPE);
        }

        protected virtual async Task<bool> RejectSuggestionAsync(ISuggestedObject suggestedObject)
        {
            return await stewardHubService.RejectObjectSuggestionsAsync(suggestedObject.SuggestionId.YieldArray(), StewardHubService.LOOKUP_SUGGESTION_TYPE);
        }

        protected virtual ApproveObjectSuggestionForm GetFormForApproving()
        {
            // A new DataProfilingService is built for every dialog on top of the shared unit of
            // work.
            IDataProfilingService dataProfilingService = new DataProfilingService(unitOfWork, dataProfilingManagerService, new ColumnProfilingTypeConverter());
            return new ApproveLookupSuggestionForm(unitOfWork, menuProgressController, navigationController, workflowsDataController,
                historyInserterService, dataProfilingService, dataProfilingManagerService);
        }

        private void ShowSuggestedObject()
        {
            if (suggestedObject == null)
            {
                infoLabelControl.Text = InitialInfo;
            }
            else
            {
                // Approved is checked before rejected. With neither flag set, state is null and
                // adds nothing, giving e.g. "Lookups: Country" or "Lookups: Country (rejected)".
                string state = suggestedObject.IsApproved ? " (approved)" : suggestedObject.IsRejected ? " (rejected)" : null;
                infoLabelControl.Text = $"{ListCaption}: {suggestedObject.Name}{state}";
            }

            detailsViewControl.Visible = suggestedObject != null;
            // Both buttons are enabled only for a shown suggestion that is not yet completed.
            bool canDecide = suggestedObject != null && !suggestedObject.Completed;
            approveSimpleButton.Enabled = canDecide;
            rejectSimpleButton.Enabled = canDecide;
        }

        private async Task RunSafelyAsync(Func<Task> action)
        {
            try
            {
                await action();
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, FindForm());
            }
        }
    }
}
