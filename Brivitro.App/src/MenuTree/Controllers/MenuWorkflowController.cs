/*
 * Keeps a shown/hidden flag for the tree's workflow status column; each toggle closes open
 * editors, sets the column's visibility, then refreshes the navigation view.
 */
using Brivitro.App.Workflows.Helpers;

namespace Brivitro.App.MenuTree.Controllers
{
    public class MenuWorkflowController : IMenuWorkflowController
    {
        private bool workflowsVisible;
        private readonly INavigationController navigationController;

        public MenuWorkflowController(INavigationController navigationController)
        {
            // Starts visible, so statuses appear by default wherever a license exists.
            workflowsVisible = true;
            this.navigationController = navigationController;
        }

        /// <summary>
        /// Both conditions must hold: without a license this stays false even right after
        /// ShowStatuses.
        /// </summary>
        public bool StatusesVisible => workflowsVisible && WorkflowsHelper.HasLicense;

        public void ShowStatuses()
        {
            workflowsVisible = true;
            navigationController.CloseEditors();
            navigationController.SetTreeWorkflowStatusesColumnVisibility(true);
            navigationController.RefreshNavigation();
        }

        public void HideStatuses()
        {
            // The flag flips even if unlicensed, so StatusesVisible remains false afterward
            // regardless.
            workflowsVisible = false;
            navigationController.CloseEditors();
            navigationController.SetTreeWorkflowStatusesColumnVisibility(false);
            navigationController.RefreshNavigation();
        }
    }
}
