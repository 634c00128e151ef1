using System.Linq;
using System.Reflection;
using Brivitro.Shared.Enums;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;

namespace Brivitro.App.Classes
{
    /// <summary>
    /// Small helpers the screens share around repository work: the wait form, and rows whose
    /// object was deleted from the source database.
    /// </summary>
    public static class CommonFunctionsDatabase
    {
        /// <summary>
        /// Shows or closes the manager's wait form; showing it again while it is shown only
        /// changes its caption. A null manager does nothing.
        /// </summary>
        public static void SetWaitFormVisibility(SplashScreenManager splashScreenManager, bool visible = true, string caption = null)
        {
            if (splashScreenManager == null)
            {
                return;
            }

            if (visible)
            {
                if (!splashScreenManager.IsSplashFormVisible)
                {
                    splashScreenManager.ShowWaitForm();
                }

                if (caption != null)
                {
                    splashScreenManager.SetWaitFormCaption(caption);
                }
            }
            else if (splashScreenManager.IsSplashFormVisible)
            {
                splashScreenManager.CloseWaitForm();
            }
        }

        /// <summary>
        /// Whether the row's object was deleted from the source database (its synchronization
        /// state, read from its Status, is Deleted); only such rows may be removed from the
        /// repository.
        /// </summary>
        public static bool IsDeletedFromDB(object row)
        {
            PropertyInfo statusProperty = row?.GetType().GetProperty("Status", BindingFlags.Public | BindingFlags.Instance);
            object status = statusProperty?.GetValue(row);
            return status switch
            {
                SynchronizeStateEnum.SynchronizeState state => state == SynchronizeStateEnum.SynchronizeState.Deleted,
                string code => SynchronizeStateEnum.DBStringToState(code) == SynchronizeStateEnum.SynchronizeState.Deleted,
                _ => false
            };
        }

        /// <summary>
        /// Whether any row of the grid (only the selected ones when asked) was deleted from the
        /// source database.
        /// </summary>
        public static bool AreRowsToDelete(GridView gridView, bool onlySelectedRows)
        {
            if (gridView == null)
            {
                return false;
            }

            int[] rowHandles = onlySelectedRows
                ? gridView.GetSelectedRows()
                : Enumerable.Range(0, gridView.RowCount).ToArray();
            return rowHandles.Any(handle => IsDeletedFromDB(gridView.GetRow(handle)));
        }
    }
}
