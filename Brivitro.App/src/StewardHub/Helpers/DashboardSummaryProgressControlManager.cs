/*
 * Chooses and paints the progress-bar editor for the ProgressValue column of a DevExpress
 * TreeList. The constructor builds four flat progress-bar repository items, one for each pairing
 * of object kind (database or repository versus any other type) with state (loading or complete),
 * each coloured from the current skin. AddEvents hooks two tree-list events. The edit handler
 * picks one of the four items per node from the row's ObjectType and ProgressValue. The draw
 * handler fills the padded cell with the skin's background colour before default painting, or
 * suppresses painting when the value is null.
 */
using Brivitro.Shared.Enums;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.StewardHub.Helpers
{
    public class DashboardSummaryProgressControlManager
    {
        private readonly RepositoryItemProgressBar progressDatabaseRepositoryItem;
        private readonly RepositoryItemProgressBar progressFolderRepositoryItem;
        private readonly RepositoryItemProgressBar progressLoadingDatabaseRepositoryItem;
        private readonly RepositoryItemProgressBar progressLoadingFolderRepositoryItem;
        /// <summary>
        /// Shared by all four bars and by the background fill in CustomDrawNodeCellProgress, so the
        /// painted background lines up with the bar: no left inset, 2 pixels top and bottom, 4 on
        /// the right.
        /// </summary>
        private static Padding progressPadding = new Padding(0, 2, 4, 2);

        /// <summary>
        /// Skin colours are read once here, so a later skin change does not recolour these items.
        /// The background fill differs: it reads the skin at every draw.
        /// </summary>
        public DashboardSummaryProgressControlManager()
        {
            progressDatabaseRepositoryItem = PrepareRepositoryItemProgressBar(
                "progressDatabaseRepositoryItem",
                App.Tools.UI.SkinsManager.CurrentSkin.ProgressContainerCompleteBarColor
                );

            progressFolderRepositoryItem = PrepareRepositoryItemProgressBar(
                "progressFolderRepositoryItem",
                App.Tools.UI.SkinsManager.CurrentSkin.ProgressFolderCompleteBarColor
                );

            progressLoadingDatabaseRepositoryItem = PrepareRepositoryItemProgressBar(
                "progressLoadingDatabaseRepositoryItem",
                App.Tools.UI.SkinsManager.CurrentSkin.ProgressContainerLoadingBarColor
                );

            progressLoadingFolderRepositoryItem = PrepareRepositoryItemProgressBar(
                "progressLoadingFolderRepositoryItem",
                App.Tools.UI.SkinsManager.CurrentSkin.ProgressFolderLoadingBarColor
                );
        }

        /// <summary>
        /// StartColor and EndColor are equal, so with the solid view style the bar is one flat
        /// colour; turning off the default look-and-feel makes the item use its own Flat style
        /// setting.
        /// </summary>
        private static RepositoryItemProgressBar PrepareRepositoryItemProgressBar(string name, Color color)
            => new RepositoryItemProgressBar
            {
                Name = name,
                ProgressPadding = progressPadding,
                ProgressViewStyle = ProgressViewStyle.Solid,
                LookAndFeel =
                {
                    Style =  LookAndFeelStyle.Flat,
                    UseDefaultLookAndFeel = false
                },
                ShowTitle = true,
                StartColor = color,
                EndColor = color
            };

        /// <summary>
        /// Returns the same instances the edit handler assigns, in fixed order: database complete,
        /// folder complete, database loading, folder loading.
        /// </summary>
        public RepositoryItem[] GetAllRepositoryProgressBars()
        {
            return new[] { progressDatabaseRepositoryItem, progressFolderRepositoryItem, progressLoadingDatabaseRepositoryItem, progressLoadingFolderRepositoryItem };
        }

        /// <summary>
        /// Each call subscribes another pair of handlers, so calling it twice on one tree makes
        /// each handler run twice per event.
        /// </summary>
        public void AddEvents(TreeList treeList)
        {
            treeList.CustomNodeCellEdit += (s, e) => AssignProperProgressEdit(e);
            treeList.CustomDrawNodeCell += (s, e) => CustomDrawNodeCellProgress(s as TreeList, e);
        }

        private void AssignProperProgressEdit(GetCustomNodeCellEditEventArgs e)
        {
            // Any exception leaves the node's editor as it was, since assignment to
            // e.RepositoryItem is the last step.
            try
            {
                if (e.Column?.FieldName != "ProgressValue") return;
                var row = e.Node.TreeList.GetDataRecordByNode(e.Node) as Interfaces.IStewardHubDashboardProgressRow;

                // Loading means strictly between 0 and 100: a value of 42 gives a loading bar,
                // while 0 and 100 both give the complete bar. A null row makes both comparisons
                // false.
                var isLoading = row?.ProgressValue > 0 && row?.ProgressValue < 100;
                switch (row.ObjectType)
                {
                    case SharedObjectTypeEnum.ObjectType.Database:
                    case SharedObjectTypeEnum.ObjectType.Repository:
                        e.RepositoryItem = isLoading ? progressLoadingDatabaseRepositoryItem : progressDatabaseRepositoryItem;
                        break;
                    // Every object type other than Database and Repository uses the folder
                    // colours.
                    default:
                        e.RepositoryItem = isLoading ? progressLoadingFolderRepositoryItem : progressFolderRepositoryItem;
                        break;
                }
            }
            catch { }
        }

        private static void CustomDrawNodeCellProgress(TreeList _, CustomDrawNodeCellEventArgs e)
        {
            try
            {
                if (e.Column?.FieldName == "ProgressValue")
                {

                    // Values from 0 up to but not including 100 get the skin background drawn
                    // first; Handled stays false, so default painting then draws the bar over it.
                    // Values of 100 or more, or below 0, get no fill and only default painting.
                    if (e.CellValue != null
                        && Convert.ToDouble(e.CellValue) >= 0
                        && Convert.ToDouble(e.CellValue) < 100)
                    {
                        e.Cache.FillRectangle(App.Tools.UI.SkinsManager.CurrentSkin.ProgressBarBackgroundColor, e.Bounds.ApplyPadding(progressPadding));
                    }
                    // A null value marks the cell handled, so nothing at all is painted in it.
                    if (e.CellValue == null)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch
            {
                // Reached when the value can't be converted to a number; default painting then
                // proceeds.
                e.Handled = false;
            }
        }
    }
}
