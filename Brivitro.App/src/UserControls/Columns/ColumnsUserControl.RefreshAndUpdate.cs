/*
 * Backs a grid of column rows for one table or view: it loads the rows, shows them and saves edits
 * to them, and also sets header tooltips, the saved user layout, custom sorting, onboarding hints
 * and the lookup toolbar buttons. Edits flag the focused ColumnRow as modified, and UpdateColumns
 * later saves only rows whose RowState is not Unchanged. Data enters through RefreshColumnsTable
 * or the public RefreshColumns, which both end in the private RefreshColumns. That method binds
 * the grid and takes a snapshot of title, description and custom field values, which UpdateColumns
 * passes to the history writer. Reference, icon, key and linked-term cells are unbound and are
 * computed per row in CustomUnboundColumnData.
 */
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Columns.Providers;
using Brivitro.App.Columns.Services;
using Brivitro.App.Enums;
using Brivitro.App.Forms;
using Brivitro.App.Forms.Tools.Tooltips;
using Brivitro.App.Forms.Data;
using Brivitro.App.Helpers.Controls;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.Helpers;
using Brivitro.App.UserControls.OverriddenControls;
using Brivitro.App.UserControls.OverriddenControls.GridViewExtension;
using Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls;
using Brivitro.App.UserControls.PanelControls;
using Brivitro.App.UserControls.PanelControls.TableUserControlHelpers;
using Brivitro.Model.Data;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.OtherObjects;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Forms.Lookups;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Shared.Enums;
using Brivitro.Model.Enums;
using Brivitro.Import.Models;
using Brivitro.App.History.Helpers;
using Brivitro.App.History.Services;
using Brivitro.App.Onboarding;
using static Brivitro.App.Onboarding.OnboardingSupport;

namespace Brivitro.App.UserControls.Columns
{
    public partial class ColumnsUserControl : BasePanelChildWithGridWithLinkedTerms
    {
        /// <summary>
        /// Runs while a cell is being edited and marks both the parent tab page and the focused
        /// ColumnRow as modified, so the row becomes part of the non-Unchanged set that
        /// UpdateColumns saves.
        /// </summary>
        private void TableColumnsGridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (tableColumnsGridView.OptionsView.ShowAutoFilterRow && tableColumnsGridView.FocusedRowHandle < 0)
                return; //We don't need to check it, because we are editing row that is in the Auto Filter Row.

            SetParentTabPageAsModified();
            (tableColumnsGridView.GetFocusedRow() as ColumnRow).SetModified();
        }

        /// <summary>
        /// Name sorts by FullName using string.CompareTo, ordinal position uses
        /// OrdinalPositionComparer, and integer-typed custom fields use a shared helper. Any other
        /// column leaves Handled false, so the grid applies its default sort. A failure inside the
        /// comparison is reported in a dialog and not rethrown to the grid.
        /// </summary>
        private void tableColumnsGridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            try
            {
                if (e.Column == nameTableColumnsGridColumn)
                {
                    string valueX = (e.RowObject1 as ColumnRow).FullName;
                    string valueY = (e.RowObject2 as ColumnRow).FullName;
                    e.Result = valueX.CompareTo(valueY);
                    e.Handled = true;
                }
                else if (e.Column == ordinalPositionTableColumnsGridColumn)
                {
                    SortOrdinalPosition(e);
                }
                else if (CustomFieldsSupport.GetField(e.Column.FieldName) is CustomFieldRow cFieldRow && cFieldRow.IsIntegerType)
                {
                    GridColumnsHelper.SortIntegerCF(e);
                }
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while sorting grid", "Sorting error", FindForm());
            }
        }

        /// <summary>
        /// Both cell values are turned into strings, and a null value stays null, before
        /// OrdinalPositionComparer compares them; its result becomes the sort order.
        /// </summary>
        private void SortOrdinalPosition(CustomColumnSortEventArgs e)
        {
            e.Result = new OrdinalPositionComparer().Compare(e.Value1?.ToString(), e.Value2?.ToString());
            e.Handled = true;
        }

        /// <summary>
        /// Shows the onboarding hint for opening the columns tab and, if lookups are licensed, a
        /// hint pointing at a column for linking to a lookup. It does so only while
        /// onboardingsAfterFirstPaintCompleted is false. The grid must already have laid out its
        /// column header panel, because that panel's height sizes the first hint.
        /// </summary>
        private void ShowOnboardingAfterOpeningColumnsTab()
        {
            if (!onboardingsAfterFirstPaintCompleted)
            {
                var viewInfo = (GridViewInfo)tableColumnsGridView.GetViewInfo();
                var columnPanel = viewInfo?.ViewRects?.ColumnPanelActual;
                // Before the first layout the view info has no column panel rectangle, so nothing
                // is shown.
                if (columnPanel == null)
                    return;
                var message = OnboardingMessages.ColumnsOpen;
                if (OnboardingSupport.CheckMessageCondition(message))
                {
                    OnboardingSupport.ShowPanel(message, FindForm(), GridControl,
                        () =>
                        {
                            // Each position callback returns null while the parent document is not
                            // visible, and a real rectangle otherwise.
                            if (!parentDocument.IsVisibleToUser())
                            {
                                return null;
                            }

                            // The first hint is anchored at the columns control position: a box
                            // 200 pixels wide and as tall as the column header panel.
                            return new Rectangle(ColumnsParentControl.GetColumnsControlPosition(),
                                new Size(200, columnPanel.Value.Height));
                        },
                        onClosedCallback: (x) => onboardingsAfterFirstPaintCompleted &= x
                    );
                }

                var createColumnLinkToLookupMessage = OnboardingMessages.CreateColumnLinkToLookup;
                if (OnboardingSupport.CheckMessageCondition(createColumnLinkToLookupMessage))
                {
                    // The second hint points at the name cell of row 0, so it is skipped when the
                    // grid has no rows.
                    if (tableColumnsGridView.RowCount < 1)
                        return;
                    if (LookupsHelper.HasLicense)
                        OnboardingSupport.ShowPanel(createColumnLinkToLookupMessage, FindForm(), GridControl,
                            () =>
                            {
                                if (!parentDocument.IsVisibleToUser())
                                {
                                    return null;
                                }

                                return
                                    nameTableColumnsGridColumn.GetCellBounds(0); //returns text bound of cell in row 0
                            },
                            onClosedCallback: (x) => onboardingsAfterFirstPaintCompleted &= x
                        );
                }
            }
        }

        /// <summary>
        /// Removes from every column's references each entry whose RelationId matches the deleted
        /// relation, then refreshes the grid's data and column widths.
        /// </summary>
        public void ProcessRelationDelete(RelationRow relationRow)
        {
            foreach (ColumnRow tableColumn in TableColumns)
            {
                if (tableColumn?.ReferencesDataContainer.Data?.Count > 0)
                {
                    // The loop runs backwards so RemoveAt never shifts an entry that has not been
                    // visited yet. For [A(r1), B(r2), C(r1)] and deleted r1: i=2 removes C, i=1
                    // keeps B, i=0 removes A, which leaves [B].
                    for (int i = tableColumn.ReferencesDataContainer.Data.Count - 1; i >= 0; i--)
                    {
                        if (tableColumn?.ReferencesDataContainer.Data[i]?.RelationId == relationRow.Id)
                        {
                            tableColumn?.ReferencesDataContainer.Data.RemoveAt(i);
                        }
                    }
                }
            }

            CommonFunctionsPanels.RefreshDataAndWidths(tableColumnsGridView);
        }

        /// <summary>
        /// Opens the modal column editor for the focused row, once MainControl has had the chance
        /// to handle pending changes; if the user cancels that step, nothing opens.
        /// </summary>
        void OpenColumnsForm(string columnName)
        {
            if (!MainControl.ContinueAfterPossibleChanges())
                return;

            ColumnRow currentRow = tableColumnsGridView.GetFocusedRow() as ColumnRow;
            using (ColumnsForm form = InitializeColumnsForm(columnName, currentRow))
            {
                form.ShowDialog();
            }

            // If the dialog changed the row, the columns are reloaded and the row is reset to
            // Unchanged. Data links and term links are refreshed whether or not anything changed.
            if (currentRow.RowState != ManagingRowsEnum.ManagingRows.Unchanged)
            {
                ColumnsParentControl.RefreshColumns(true, false);
                currentRow.SetUnchanged();
            }

            dataLinksManager.RefreshDataLinks();
            dataLinksManager.RefreshTermElementsLinks();
        }

        /// <summary>
        /// Loads the columns of the given table through ColumnDataProvider on the shared unit of
        /// work and wraps the table in an ObjectRow. It rebinds through the private RefreshColumns,
        /// so suggested descriptions are not rebuilt.
        /// </summary>
        public void RefreshColumnsTable(IExtendedBaseDataObjectWithCustomFields currentTableRow)
        {
            var dataProvider = new ColumnDataProvider(StaticData.UnitOfWork);
            var objectRow = new ObjectRow(currentTableRow, CustomFieldsSupport);
            var data = dataProvider.GetTableColumnsWithDataLinks(objectRow, ColumnsParentControl.ColumnParentId, false, ContextShowSchema);
            RefreshColumns(data);
        }

        /// <summary>
        /// Saves pending edits in this order: delete the removed rows, update the changed rows,
        /// write history, then reset tracking. It returns true when there is nothing to save
        /// (TableColumns is null) and false only after an exception has been reported.
        /// </summary>
        public bool UpdateColumns(int? databaseId, bool controlVisible = true)
        {
            try
            {
                // Closing the editor first commits the value being typed into the row, so that
                // edit is part of the save.
                tableColumnsGridView.CloseEditor();
                if (TableColumns != null)
                {
                    var service = new ColumnsDeletingService(StaticData.UnitOfWork);
                    service.Delete(DeletedRows);

                    // The changed rows are collected into an array at this point. Without that,
                    // SetUnchanged would empty a lazy query, and the custom field update below
                    // would then see no rows.
                    var columnRows = TableColumns.Where(x => x.RowState != ManagingRowsEnum.ManagingRows.Unchanged).ToArray();
                    // History is written and rows are reset only when Update reports success;
                    // otherwise the rows keep their changed state. The custom field definition
                    // update below runs either way.
                    if (StaticData.UnitOfWork.Column.Update(FindForm(), columnRows))
                    {
                        HistoryColumnsParametersLookupValuesHelper.SaveTitleDescriptionCustomFieldsHistory(customFieldsColumnForHistory, titleAndDescriptionColumnsForHistory, columnRows, SharedObjectTypeEnum.ObjectType.Column, historyInserterService, databaseId);
                        foreach (var tableColumnRow in columnRows)
                            tableColumnRow.SetUnchanged();
                    }
                    CustomFieldContainer.UpdateDefinitionValues(columnRows
                        .SelectMany(x => x.CustomFields.CustomFieldsData));
                    ClearDeletedRows();
                    if (controlVisible)
                        OnboardingSupport.CheckOnboarding(modifiedColumnsForOnboarding, modifiedRowsForOnboarding);
                    ResetEditedRows();
                }

                return true;
            }
            catch (Exception e)
            {
                GeneralExceptionHandling.Handle(e, "Error while updating columns",
                    FindForm());
                return false;
            }
        }

        /// <summary>
        /// Delegates to CommonActions, which finds the row with this column id among TableColumns
        /// in the grid.
        /// </summary>
        public void FocusColumn(int columnId)
        {
            CommonActions.FocusColumn(tableColumnsGridView, TableColumns, columnId);
        }

        /// <summary>
        /// Sets the header tooltip of each built-in column. Custom field columns are recognised by
        /// a CustomFieldRowExtended in their Tag and show that field's description.
        /// </summary>
        public override void SetColumnsToolTips()
        {
            keyTableColumnsGridColumn.ToolTip = ColumnTooltips.Key;
            nameTableColumnsGridColumn.ToolTip = "Name of the column/ field in source database. You can provide user/ business friendly alias using Title field. Title will be displayed next to column names in Brivitro shared documentation.";
            ordinalPositionTableColumnsGridColumn.ToolTip = "Ordinal position of columns in source database. You can reorder columns in Brivitro using Designer." +
                "Reordering will not impact table in your source database.";
            titleTableColumnsGridColumn.ToolTip = CommonTooltips.GetTitle(SharedObjectTypeEnum.ObjectType.Column);
            dataTypeTableColumnsGridColumn.ToolTip = "Data type of column/field as defined in the source database/dataset.";
            referencesTableColumnsGridColumn.ToolTip = ColumnTooltips.References;
            nullableTableColumnsGridColumn.ToolTip = "Read - only indicator whether column is nullable in the source database." +
                "You can use custom fields to provide additional nullability information.";
            descriptionTableColumnsGridColumn.ToolTip = CommonTooltips.GetDescription(SharedObjectTypeEnum.ObjectType.Column);
            aiDescriptionTableColumnsGridColumn.ToolTip = CommonTooltips.GetAIDescription(SharedObjectTypeEnum.ObjectType.Column);
            linkedTermsGridColumn.ToolTip = ColumnTooltips.DataLink;
            identityTableColumnsGridColumn.ToolTip = "Read-only indicator whether column is identity/autoincrement/serial in the source database. You can use custom fields to provide additional information.";
            defaultComputedTableColumnsGridColumn.ToolTip = "Read-only definition of computed columns and default values imported from the source database. " +
                "You can use custom fields to provide additional information about calculations, rules, etc.";
            createdGridColumn.ToolTip = "Data and time when column was first imported or manually created in Brivitro metadata repository. ";
            createdByGridColumn.ToolTip = "Brivitro user name who first imported or manually created in Brivitro metadata repository.";
            lastUpdatedGridColumn.ToolTip = "Data and time when any column/field data was last updated in Brivitro metadata repository.";
            lastUpdatedByGridColumn.ToolTip = "Brivitro user name who last updated in Brivitro metadata repository.";
            sourceDescriptionGridColumn.ToolTip = CommonTooltips.GetSourceDescription(GridObjectType);

            foreach (var column in tableColumnsGridView.Columns.Where(x => x.Tag is CustomFieldRowExtended))
            {
                column.ToolTip = (column.Tag as CustomFieldRowExtended).Description;
            }
        }

        /// <summary>
        /// Applies the user's saved column layout. When LoadColumns returns false, custom field
        /// columns are sorted and all columns are best-fitted instead. The AI description position
        /// and visibility and the glossary column visibility are then applied in both cases.
        /// </summary>
        public void LoadUserColumns()
        {
            string gridName = UserViewData.GetViewName(this, tableColumnsGridView, ObjectType);
            ShouldNotPerformAutomaticChangesOfColumnsVisibility = UserViewData.LoadColumns(gridName, tableColumnsGridView);
            if (!ShouldNotPerformAutomaticChangesOfColumnsVisibility)
            {
                CustomFieldsCellsTypesSupport.SortCustomColumns(tableColumnsGridView);
                CommonFunctionsPanels.SetBestFitForColumns(tableColumnsGridView, null);
            }
            SetVisibleIndexForAIDescriptionColumnIfNew();
            SetTableAndViewAIDescriptionColumnVisibility(false);
            SetHasGlossaryFunctionalityGridVisibility();
        }
        /// <summary>
        /// Applies to tables and views only. When the saved layout has an entry for the description
        /// column but none for the AI description column, the AI column is placed just after
        /// description. For example, description at VisibleIndex 3 puts the AI column at 4.
        /// BeginUpdate and EndUpdate group the change into one redraw.
        /// </summary>
        public void SetVisibleIndexForAIDescriptionColumnIfNew()
        {
            if (!(ObjectType == SharedObjectTypeEnum.ObjectType.Table || ObjectType == SharedObjectTypeEnum.ObjectType.View))
                return;
            var gridName = UserViewData.GetViewName(this, tableColumnsGridView, ObjectType);
            var viewInfo = UserViewData.GetUserViewInfo(gridName);
            if (viewInfo == null || viewInfo.UserColumns == null)
                return;
            var descriptionColumnInfo = viewInfo.UserColumns.Where(column => column.FieldName.Equals(descriptionTableColumnsGridColumn.FieldName)).FirstOrDefault();
            var aiDescriptionColumnInfo = viewInfo.UserColumns.Where(column => column.FieldName.Equals(aiDescriptionTableColumnsGridColumn.FieldName)).FirstOrDefault();
            if (descriptionColumnInfo != null && aiDescriptionColumnInfo == null)
            {
                tableColumnsGridView.BeginUpdate();
                aiDescriptionTableColumnsGridColumn.VisibleIndex = descriptionColumnInfo.VisibleIndex + 1;
                tableColumnsGridView.EndUpdate();
            }
        }

        /// <summary>
        /// Creates and configures the column editor form. The caller owns it, and OpenColumnsForm
        /// disposes it with using.
        /// </summary>
        ColumnsForm InitializeColumnsForm(string columnName, ColumnRow row)
        {
            ColumnsForm form = new ColumnsForm();
            form.SetParameters(CustomFieldsSupport, MainControl.EditCustomFields, row, columnName, historyInserterService);
            form.SetColumns();
            return form;
        }
        /// <summary>
        /// Builds the suggested-description manager from the current TableColumns, so the grid data
        /// must already be bound. Only visible custom fields of type Text or TextMultiLine are
        /// offered as target fields.
        /// </summary>
        private void SetSuggestedDescriptionManager(string objectIdName, int objectId)
        {
            var allowFetchInfo = ContextShowSchema;
            var id = objectId;
            var cfColumnNames = CustomFields.GetFieldNamesWithTitles(x => x.ColumnVisibility &&
                (x.Type == CustomFieldTypeEnum.CustomFieldType.Text
                || x.Type == CustomFieldTypeEnum.CustomFieldType.TextMultiLine));
            var objectName = "columns";
            var noumName = objectIdName;
            var rows = TableColumns?.Cast<IObjectWithSuggestedDescriptions>().ToList();
            SuggestedDescriptionManager = new Forms.Tools.SuggestedDescriptionManager(allowFetchInfo, id, cfColumnNames, objectName, noumName, rows, ObjectType);
            SuggestedDescriptionManager.Rows = TableColumns?.Cast<IObjectWithSuggestedDescriptions>().ToList();
        }

        /// <summary>
        /// Supplies values for the unbound columns row by row. Linked terms are handled first and
        /// return at once; the other columns are matched in turn below.
        /// </summary>
        private void tableColumnsGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column == linkedTermsGridColumn)
            {
                ProcessLinkedTermsColumn(e);
                return;
            }

            if (e.Column == referencesTableColumnsGridColumn)
            {
                if (e.IsGetData)
                {
                    var row = e.Row as ColumnRow;
                    // The references cell holds the distinct node data of every object the column
                    // references. A row without a references container gets null, which shows as
                    // an empty cell.
                    var catalogNodes = row?.ReferencesDataContainer?.Data?.Select(x => x.ObjectNode.NodeData)?.Distinct().ToList();
                    e.Value = catalogNodes;
                }
            }
            else if (e.Column == iconTableColumnsGridColumn)
            {
                Icons.SetIcon(e, iconTableColumnsGridColumn, SharedObjectTypeEnum.ObjectType.Column);
            }
            else if (e.Column == keyTableColumnsGridColumn)
            {
                Icons.SetColumnPKIcon(e, keyTableColumnsGridColumn);
            }
        }

        /// <summary>
        /// Rebinds the grid before building the suggestion manager, because the manager reads
        /// TableColumns. Each row's old suggestions are cleared, and new ones are fetched only when
        /// ShowHints is on; hasLoadedSuggestedDescriptions records whether that fetch ran.
        /// </summary>
        public void RefreshColumns(BindingList<ColumnRow> data, string objectIdName, int objectId)
        {
            RefreshColumns(data);
            SetSuggestedDescriptionManager(objectIdName, objectId);
            hasLoadedSuggestedDescriptions = this.ShowHints;
            foreach (var row in TableColumns)
                row.SuggestedDescriptions.Clear();
            if (this.ShowHints)
                SuggestedDescriptionManager.GetSuggestedDescriptions(GridView);
            this.columnsGridPanelUserControl.SetDefaultLockButtonVisibility(true);

        }

        /// <summary>
        /// Binds the data, updates sparkline and lookup column visibility, and stores a copy of
        /// title, description and custom field values for later history comparison. It then sets
        /// the lookup toolbar buttons according to the license.
        /// </summary>
        private void RefreshColumns(BindingList<ColumnRow> data)
        {

            SetupDataSourceInOrder(data);
            SetProfilingSparklinesColumnsVisibility();
            FillSparklineRowDistributionText();
            SetLookupsColumnsVisibility();
            var rows = TableColumns?.ToArray();
            HistoryColumnsParametersLookupValuesHelper.SaveCopyColumnsParametersLookupValuesOfTitleDescriptionCustomFields(rows, customFieldsColumnForHistory,
                titleAndDescriptionColumnsForHistory);

            // With a license all four lookup buttons are shown, and create and link are enabled
            // with empty hints. Without a license all four are hidden.
            if (LookupsHelper.HasLicense)
            {
                createNewLookupBarButtonItem.Visibility = BarItemVisibility.Always;
                linkToLookupBarButtonItem.Visibility = BarItemVisibility.Always;
                createNewLookupBarButtonItem.Enabled = true;
                createNewLookupBarButtonItem.Hint = string.Empty;
                linkToLookupBarButtonItem.Enabled = true;
                linkToLookupBarButtonItem.Hint = string.Empty;
                previewLookupBarButtonItem.Visibility = BarItemVisibility.Always;
                goToLookupBarButtonItem.Visibility = BarItemVisibility.Always;
            }
            else
            {
                createNewLookupBarButtonItem.Visibility = BarItemVisibility.Never;
                linkToLookupBarButtonItem.Visibility = BarItemVisibility.Never;
                previewLookupBarButtonItem.Visibility = BarItemVisibility.Never;
                goToLookupBarButtonItem.Visibility = BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// The references token editor gets a list of every ObjectNode referenced by any row,
        /// duplicates included, so the referenced objects can be shown in the cells. The horizontal
        /// scroll is reset before the grid is bound. Any exception is reported, and the grid is not
        /// rebound in that case.
        /// </summary>
        private void SetupDataSourceInOrder(BindingList<ColumnRow> data)
        {
            try
            {
                var listReference = data?.SelectMany(columnRow =>
                                     columnRow.ReferencesDataContainer.Data.Select(columnReferenceData => columnReferenceData.ObjectNode)
                                    )?.ToList();
                referencesRepositoryItemObjectsTokenEdit.DataSource = new BindingList<NodeForHyperLinkEdit>(listReference);
                SetupTermsDataSourceForLinkedTermsTokenEdit(repositoryItemObjectsTokenEdit);
                tableColumnsGridView.LeftCoord = 0;

                tableColumnsGrid.DataSource = data;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, FindForm());
            }
        }
    }
}
