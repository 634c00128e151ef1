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

        /// <summary>
        /// Opens data profiling for the tables selected in the grid, within the container the
        /// navigation shows. Nothing opens when the container's source cannot be profiled (the
        /// profiling service tells the user why) or when no selected row is an object with an id.
        /// </summary>
        public static void ProfileSelectedTables(GridView gridView, Brivitro.App.UserControls.WindowControls.IMetadataEditorUserControl mainControl,
            Brivitro.App.MenuTree.Controllers.INavigationController navigationController, Brivitro.App.ObjectViewer.IObjectViewer objectViewer,
            Brivitro.App.DataProfiling.Services.IDataProfilingService dataProfilingService)
        {
            var containerNode = navigationController?.ContainerNode;
            if (gridView == null || mainControl == null || containerNode == null)
            {
                return;
            }

            if (dataProfilingService != null
                && !dataProfilingService.CanViewDataProfilingForms(containerNode.ContainerDatabaseType, containerNode.ContainerId, gridView.GridControl?.FindForm()))
            {
                return;
            }

            var tableIds = gridView.GetSelectedRows()
                .Select(rowHandle => GetObjectId(gridView.GetRow(rowHandle)))
                .Where(id => id.HasValue)
                .Select(id => id.Value)
                .Distinct()
                .ToList();
            if (tableIds.Count == 0)
            {
                return;
            }

            mainControl.OpenProfileForm(containerNode, null, tableIds);
        }

        private static int? GetObjectId(object row)
        {
            return row switch
            {
                Brivitro.Model.Data.Common.Interfaces.IId withId => withId.Id,
                Brivitro.Model.Data.Common.Objects.RegularObjectForSummaryView summaryObject => summaryObject.Id,
                Brivitro.Model.Data.Common.Objects.BaseDataObject dataObject => dataObject.Id,
                _ => null
            };
        }
    }
}
