/*
 * Contract for the menu's progress display: showing, hiding and refreshing it, reloading data for
 * terms, computing a value from points and aggregating progress up or down the tree.
 */
using Brivitro.App.MenuTree.Views;
using Brivitro.App.Tools;
using Brivitro.Shared.Enums;

namespace Brivitro.App.MenuTree.Controllers
{
    public interface IMenuProgressController
    {
        bool ProgressIsVisible { get; }
        ProgressTypeModel ProgressType { get; set; }

        void ShowProgress(bool clearDataBeforeLoad);
        void HideProgress();
        void RefreshProgressIfVisible(bool showWaitForm);
        void RefreshProgress(bool showWaitForm);
        void ReloadProgressDataForTerms(bool showWaitForm, bool clearDataBeforeLoad);

        /// <summary>
        /// The result is nullable, so callers must handle a missing value.
        /// </summary>
        int? CalculateProgress(int points, int totalPoints);
        void AggregateProgressUpIfProgressVisible(DBTreeNode termDbTreeNode);
        /// <summary>
        /// Unlike the upward variant, aggregating down also takes a view type.
        /// </summary>
        void AggregateProgressDownIfProgressVisible(DBTreeNode termDbTreeNode, ViewType viewType);

    }
}
