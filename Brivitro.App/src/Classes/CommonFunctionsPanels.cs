using Brivitro.App.Forms.Tools.Tooltips;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools;
using Brivitro.App.Tools.UI;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Shared.Enums;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Brivitro.App.Classes
{
    /// <summary>
    /// Helpers shared by the object panels: the modified mark (*) of tab and node titles, grid
    /// column widths, header menus, tooltips and row colours, and the values kept to tell what a
    /// save changed (history).
    /// </summary>
    public static class CommonFunctionsPanels
    {
        /// <summary>
        /// The suffix that marks an edited, not yet saved tab or panel.
        /// </summary>
        public const string ModifiedSuffix = " *";

        /// <summary>
        /// Custom field values of summary objects as they were loaded, by object id, so a save
        /// writes history only for the values that changed.
        /// </summary>
        public static Dictionary<int, Dictionary<string, CustomFieldWithValue>> CustomFieldsForHistory { get; private set; } = new Dictionary<int, Dictionary<string, CustomFieldWithValue>>();

        /// <summary>
        /// Titles of summary objects as they were loaded, by object id.
        /// </summary>
        public static Dictionary<int, string> SummaryObjectTitleHistory { get; private set; } = new Dictionary<int, string>();

        /// <summary>
        /// Starts both history dictionaries empty.
        /// </summary>
        public static void SetHistoryDictionaries()
        {
            CustomFieldsForHistory = new Dictionary<int, Dictionary<string, CustomFieldWithValue>>();
            SummaryObjectTitleHistory = new Dictionary<int, string>();
        }

        /// <summary>
        /// Adds the modified mark to the label's text, or takes it away.
        /// </summary>
        public static void SetLabelTitle(bool isEdited, TextEdit labelControl)
        {
            if (labelControl == null)
            {
                return;
            }
            labelControl.Text = GetTitle(labelControl.Text, isEdited);
        }

        /// <summary>
        /// Marks the tab, the opened node and its container node as edited (title with the
        /// modified mark), or clears the mark.
        /// </summary>
        public static void SetTabPageAndNodesTitle(bool isEdited, BaseDocument document, DBTreeNode parentContainerNode, DBTreeNode node,
            INavigationController navigationController, IEdit edit)
        {
            if (document != null)
            {
                document.Caption = GetTitle(document.Caption, isEdited);
            }
            if (node != null)
            {
                node.IsEdited = isEdited;
            }
            if (parentContainerNode != null)
            {
                parentContainerNode.IsEdited = isEdited;
            }
            edit?.SetValue(isEdited);
        }

        /// <summary>
        /// The summary's upper title: the summary's name under the object it belongs to, and under
        /// the linkable container when there is one, e.g. "Sales / dbo.Orders - Columns".
        /// </summary>
        public static void SetSummaryObjectTitle(LabelControl label, string summaryName, string parentTitle, string linkableContainerName)
        {
            if (label == null)
            {
                return;
            }
            string title = string.IsNullOrEmpty(parentTitle) ? summaryName : $"{parentTitle} - {summaryName}";
            label.Text = string.IsNullOrEmpty(linkableContainerName) ? title : $"{linkableContainerName} / {title}";
        }

        /// <summary>
        /// Fits the widths of the grid's columns to their contents; a column given as an exception
        /// keeps its width.
        /// </summary>
        public static void SetBestFitForColumns(GridView gridView, GridColumn columnToKeep = null)
        {
            if (gridView == null)
            {
                return;
            }
            int? keptWidth = columnToKeep?.Width;
            gridView.BestFitColumns();
            if (columnToKeep != null && keptWidth.HasValue)
            {
                columnToKeep.Width = keptWidth.Value;
            }
        }

        /// <summary>
        /// Reloads the grid's rows and fits the column widths to them.
        /// </summary>
        public static void RefreshDataAndWidths(GridView gridView)
        {
            if (gridView == null)
            {
                return;
            }
            gridView.RefreshData();
            SetBestFitForColumns(gridView);
        }

        /// <summary>
        /// The column header menu: without grouping (<paramref name="hideGroupingOptions"/>) its
        /// grouping commands are taken out, as the panels do not group rows.
        /// </summary>
        public static void ManageOptionsInHeaderPopup(DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e, bool hideGroupingOptions)
        {
            if (e?.Menu == null || e.MenuType != GridMenuType.Column || !hideGroupingOptions)
            {
                return;
            }
            e.Menu.Items.RemoveAll(x => x.Caption != null && x.Caption.IndexOf("Group", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Shows, over a cell of each given grid and column, the type of the object the cell's
        /// icon stands for, with the cell's text when it has one.
        /// </summary>
        public static void AddEventsForToolTips(ToolTipController toolTipController, IEnumerable<ToolTipData> parameters)
        {
            if (toolTipController == null || parameters == null)
            {
                return;
            }
            List<ToolTipData> data = parameters.ToList();
            toolTipController.GetActiveObjectInfo += (sender, e) =>
            {
                foreach (ToolTipData item in data.Where(x => x.GridControl == e.SelectedControl))
                {
                    if (item.GridControl.MainView is not GridView gridView)
                    {
                        continue;
                    }
                    var hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
                    if (!hitInfo.InRowCell || hitInfo.Column == null || hitInfo.Column.VisibleIndex != item.ColumnVisibleIndex)
                    {
                        continue;
                    }
                    string typeName = SharedObjectTypeEnum.TypeToStringForSingle(item.ObjectType);
                    string cellText = gridView.GetRowCellDisplayText(hitInfo.RowHandle, hitInfo.Column);
                    e.Info = new ToolTipControlInfo($"{hitInfo.RowHandle}-{hitInfo.Column.VisibleIndex}",
                        string.IsNullOrEmpty(cellText) ? typeName : $"{typeName}: {cellText}");
                    return;
                }
            };
        }

        /// <summary>
        /// Greys the text typed in the grid's automatic filter row.
        /// </summary>
        public static void AddEventForAutoFilterRow(GridView gridView)
        {
            if (gridView != null)
            {
                gridView.CustomDrawCell += (sender, e) => AutoFilterRow(e);
            }
        }

        public static void AutoFilterRow(RowCellCustomDrawEventArgs e)
        {
            if (e != null && e.RowHandle == GridControl.AutoFilterRowHandle)
            {
                e.Appearance.ForeColor = SystemColors.GrayText;
            }
        }

        /// <summary>
        /// Rows whose object was deleted from the source database are shown greyed out; an object
        /// row (as opposed to a row of an object's element) is struck through as well.
        /// </summary>
        public static void AddEventForColoringDeletedRows(GridView gridView, bool isObject)
        {
            if (gridView == null)
            {
                return;
            }
            gridView.RowCellStyle += (sender, e) =>
            {
                if (!CommonFunctionsDatabase.IsDeletedFromDB(gridView.GetRow(e.RowHandle)))
                {
                    return;
                }
                e.Appearance.ForeColor = SkinsManager.CurrentSkin.DisabledForeColor;
                if (isObject)
                {
                    e.Appearance.Font = new Font(e.Appearance.Font ?? gridView.GridControl?.Font ?? SystemFonts.DefaultFont, FontStyle.Strikeout);
                }
            };
        }

        /// <summary>
        /// Makes a memo as high as its lines need, but never lower than one line.
        /// </summary>
        public static void SetProperMemoEditHeight(MemoEdit memoEdit, EventArgs e)
        {
            if (memoEdit == null)
            {
                return;
            }
            int lines = Math.Max(1, (memoEdit.Text ?? string.Empty).Split('\n').Length);
            int lineHeight = memoEdit.Font.Height;
            memoEdit.Height = lines * lineHeight + (memoEdit.Height - memoEdit.ClientSize.Height) + lineHeight / 2;
        }

        private static string GetTitle(string title, bool isEdited)
        {
            string plain = (title ?? string.Empty).EndsWith(ModifiedSuffix) ? title.Substring(0, title.Length - ModifiedSuffix.Length) : title ?? string.Empty;
            return isEdited ? plain + ModifiedSuffix : plain;
        }
    }
}
