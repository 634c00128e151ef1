/*
 * Base for grid-based paste screens. Derived controls supply the data service and the grid view.
 * The helpers here append clipboard rows to a bound BindingList, delete selected rows after a
 * confirmation, copy a text template to the clipboard and select all rows with Ctrl+A. Grid setup
 * helpers add a fixed block of custom-field columns and raise small minimum column widths. Errors
 * from user actions go to the shared exception handler with the owning form, so a failure shows a
 * message instead of escaping the event.
 */
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls.Base;
using Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.InterfaceTables.DataPasting
{
    public class InterfaceTablesPasteBaseControl : ControlForTabbedView
    {
        /// <summary>
        /// MIN_CF_COLUMN_WIDTH is the minimum width of each generated custom-field column.
        /// MIN_COLUMN_WIDTH is the floor applied to existing columns whose minimum width is 20 or
        /// less.
        /// </summary>
        protected const int MIN_CF_COLUMN_WIDTH = 85;
        protected const int MIN_COLUMN_WIDTH = 100;

        /// <summary>
        /// Both properties return null here, and each helper below does nothing when they are null,
        /// so a derived control must override them for template copying and select-all to work.
        /// </summary>
        protected virtual IInterfaceTablesPasteDataBaseService InterfaceTablesPasteData { get; }
        protected virtual GridView PasteGridView { get; }

        protected static void InitializeColumnTextEdit(GridColumn column, int maxDataLength)
        {
            // A negative length leaves the column's current editor in place, while zero is
            // accepted and passed on as MaxLength.
            if (column == null || maxDataLength < 0)
            {
                return;
            }

            column.ColumnEdit = new RepositoryItemTextEdit() { MaxLength = maxDataLength };
        }

        protected static void InitializeCustomFieldsColumns(GridView pasteTablesGridView)
        {
            // Numbering continues after the highest visible index already in the view, so new
            // columns appear to the right; Max throws on a view with no columns, so at least one
            // column must exist first.
            int visibleIndex = pasteTablesGridView.Columns.Max(c => c.VisibleIndex);

            // The loop bound reuses MIN_COLUMN_WIDTH, which gives columns Field1 to Field100 bound
            // to properties of the same names.
            for (int i = 1; i <= MIN_COLUMN_WIDTH; i++)
            {
                GridColumn column = new GridColumn()
                {
                    Caption = $"field{i}",
                    FieldName = $"Field{i}",
                    Name = $"field{i}GridColumn",
                    Visible = true,
                    VisibleIndex = ++visibleIndex,
                    MinWidth = MIN_CF_COLUMN_WIDTH
                };
                column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                column.OptionsFilter.AllowFilter = false;
                pasteTablesGridView.Columns.Add(column);
            }
        }

        protected static void SetMinimumColumnsWidth(GridView gridView)
        {
            if (gridView?.Columns == null || gridView.Columns.Count == 0)
            {
                return;
            }

            SetMinimumColumnWidthOnlyForDesignerDefaultValueColumns(gridView);
        }

        private static void SetMinimumColumnWidthOnlyForDesignerDefaultValueColumns(GridView gridView)
        {
            // For example, a column at 20 becomes 100, while one at 85 keeps 85; widths above 20
            // are never lowered.
            gridView.Columns.ForEach(column => column.MinWidth = column.MinWidth <= 20 ? MIN_COLUMN_WIDTH : column.MinWidth);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // Ctrl+A is consumed by returning true, so the key never reaches the base
                // handling; if selecting throws, the error is shown and the key falls through to
                // the base processing.
                if (keyData == (Keys.A | Keys.Control))
                {
                    SelectAllRows();
                    return true;
                }
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, this.FindForm());
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected virtual void SelectAllRows()
        {
            // Closing the active editor first ends any in-progress cell edit before the selection
            // changes.
            PasteGridView?.CloseEditor();
            PasteGridView?.SelectAll();
        }

        /// <summary>
        /// This is an empty hook for derived controls; the generic PasteData below does the actual
        /// appending.
        /// </summary>
        protected virtual void PasteData()
        { }

        protected void CopyTemplate(bool showConfirmation = true)
        {
            try
            {
                // Without a service there is no template, so nothing is copied and no message
                // appears.
                if (this.InterfaceTablesPasteData == null)
                {
                    return;
                }

                Clipboard.SetText(this.InterfaceTablesPasteData.GetTemplate());
                if (showConfirmation)
                {
                    GeneralMessageBoxesHandling.Show("The template has been copied to the clipboard.", "",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information,
                        owner: FindForm());
                }
            }
            catch (Exception e)
            {
                GeneralExceptionHandling.Handle(e, "Error while copying the template: ", FindForm());
            }
        }

        protected void DeleteRow<T>(GridView gridView, BindingList<T> dataBindingList) where T : IInterfaceTablesTable
        {
            // Nothing happens unless at least one row is selected; SelectedRowsCount also picks
            // the singular or plural prompt below.
            if (gridView == null || dataBindingList == null || gridView.SelectedRowsCount < 1)
            {
                return;
            }

            // The editor is closed before the dialog so an in-progress cell edit ends before any
            // rows are removed.
            gridView.CloseEditor();
            DialogResult? dialogResult = GeneralMessageBoxesHandling.Show(
                        gridView.SelectedRowsCount == 1
                        ? "Are you sure you want to delete the selected row?"
                        : $"Are you sure you want to delete the {gridView.SelectedRowsCount} selected rows?",
                        "Delete",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        owner: FindForm()).DialogResult;
            if (dialogResult != DialogResult.Yes)
            {
                return;
            }
            // Rows are visited from the highest handle down, so removing one from the bound list
            // does not shift the handles still to be visited; with rows 2 and 5 selected, removing
            // 5 first leaves row 2 where it was. Handles whose row is not a T are skipped.
            foreach (int i in gridView.GetSelectedRows().OrderByDescending(x => x))
            {
                if (gridView.GetRow(i) is T record)
                {
                    dataBindingList.Remove(record);
                }
            }
        }

        protected void PasteData<T>(List<T> clipboardData, BindingList<T> dataBindingList, GridView gridView)
            where T : IInterfaceTablesTable
        {
            try
            {
                if (clipboardData == null || dataBindingList == null || gridView == null)
                {
                    return;
                }
                // Records are appended after the existing rows in clipboard order; an empty list
                // adds nothing, but the view is still refreshed.
                if (clipboardData.Any())
                {
                    clipboardData.ForEach(a => dataBindingList.Add(a));
                }
                gridView.RefreshData();
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while pasting data: ", FindForm());
            }
        }

        protected void PasteGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // When attached to the view's PopupMenuShowing event, this suppresses every grid
            // context menu.
            e.Allow = false;
        }

        protected bool HasAnyCustomFieldData<T>(BindingList<T> dataBindingList)
            where T : CustomFieldsData
        {
            try
            {
                if (dataBindingList == null)
                {
                    return false;
                }
                // Returns true as soon as any record has one field that is not null, empty or
                // whitespace; a null list, or any exception while scanning, gives false.
                return dataBindingList
                    .Any(x => x.Fields.Any(cf => !string.IsNullOrWhiteSpace(cf)));
            }
            catch (Exception e)
            {
                GeneralExceptionHandling.Handle(e, "Error while processing data: ", FindForm());
            }
            return false;
        }
    }
}
