/*
 * Adapts the generic lookup-suggestions control to glossary terms by giving the base class
 * term-specific captions, the Term object type and data hooks. Details for a selected suggestion
 * are the columns matched to its term name, read through a short-lived concurrent unit of work.
 * Approve and reject go to the steward hub service for that one suggestion, tagged "term", and
 * approval uses a term-specific form.
 */
using Autofac.Features.OwnedInstances;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.StewardHub.Forms;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Services;
using Brivitro.App.UserControls.StewardHub;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.App.Workflows.Controllers;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.StewardHub.Interfaces;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.StewardHub.Controls.OptionViews
{
    /// <summary>
    /// Only supplies term-specific overrides; the shared lookup-suggestion behaviour lives in the
    /// base control.
    /// </summary>
    public class TermsSuggestionsControl : LookupSuggestionsControl
    {
        private readonly INavigationDataLayerController navigationDataLayerController;
        private readonly IObjectsAddingManager objectsAddingManager;
        /// <summary>
        /// Kept here as well as passed to the base, so the details lookup below can create its own
        /// unit of work.
        /// </summary>
        private readonly IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory;

        protected override string ListCaption => "Terms";

        protected override string SingleObjectCaption => "term";

        protected override string InitialInfo => "🛈 Select a term suggestion on the left to see its details.";

        protected override ObjectType DocumentationType => ObjectType.Term;

        /// <summary>
        /// Most dependencies go straight to the base; the three stored here are used only by this
        /// class's overrides.
        /// </summary>
        public TermsSuggestionsControl(
            IUnitOfWork unitOfWork,
            IStewardHubService stewardHubService,
            INavigationController navigationController,
            INavigationDataLayerController navigationDataLayerController,
            IWorkflowsDataController workflowsDataController,
            IMenuProgressController menuProgressController,
            IObjectsAddingManager objectsAddingManager,
            IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory,
            IHistoryInserterService historyInserterService,
            IDataProfilingManagerService dataProfilingManagerService) 
                    : base(unitOfWork, stewardHubService, navigationController, menuProgressController, workflowsDataController, concurrentUnitOfWorkFactory, historyInserterService, dataProfilingManagerService)
        {
            this.navigationDataLayerController = navigationDataLayerController;
            this.objectsAddingManager = objectsAddingManager;
            this.concurrentUnitOfWorkFactory = concurrentUnitOfWorkFactory;
        }

        /// <summary>
        /// Each call opens a fresh owned unit of work, and the using declaration keeps it alive
        /// until the awaited query finishes. The lookup is keyed by the suggestion's name, not its
        /// id, and the `as` cast yields null if the result is not an IList.
        /// </summary>
        protected override async Task<IList> GetDetailsDataSourceAsync(ISuggestedObject suggestedObject, CancellationToken cancellationToken)
        {
            using Owned<IConcurrentUnitOfWork> unitOfWork = concurrentUnitOfWorkFactory.Create();

            return await unitOfWork.Value.StewardHub.TermSuggestions.GetColumnsByTermNameAsync(suggestedObject.Name, cancellationToken) as IList;
        }

        /// <summary>
        /// Uses the base's shared unit of work, not the concurrent factory, and looks up a single
        /// id; FirstOrDefault returns null when no term has that id.
        /// </summary>
        protected override IObjectWithNodesForHyperlinkEdit GetSavedObjectFromId(int objectId)
        {
            return unitOfWork.Term
                .GetTermsByIds(objectId.YieldArray())
                .FirstOrDefault();
        }

        /// <summary>
        /// Sends a single-element id array, and the result is whatever the service reports.
        /// </summary>
        protected override async Task<bool> ApproveSuggestionAsync(ISuggestedObject suggestedObject)
        {
            return await stewardHubService.ApproveObjectSuggestionsAsync(suggestedObject.SuggestionId.YieldArray(), "term");
        }

        /// <summary>
        /// Same shape as approval: one id, tagged "term".
        /// </summary>
        protected override async Task<bool> RejectSuggestionAsync(ISuggestedObject suggestedObject)
        {
            return await stewardHubService.RejectObjectSuggestionsAsync(suggestedObject.SuggestionId.YieldArray(), "term");
        }

        /// <summary>
        /// Creates a new form on every call.
        /// </summary>
        protected override ApproveObjectSuggestionForm GetFormForApproving()
        {
            return new ApproveTermSuggestionForm(unitOfWork, navigationDataLayerController, menuProgressController, navigationController, objectsAddingManager, workflowsDataController);
        }
    }
}
