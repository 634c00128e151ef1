/*
 * Contract for showing, hiding and checking the visibility of workflow statuses.
 */
namespace Brivitro.App.MenuTree.Controllers
{
    public interface IMenuWorkflowController
    {
        bool StatusesVisible { get; }

        void HideStatuses();
        void ShowStatuses();
    }
}
