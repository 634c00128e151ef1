/*
 * Exports a DevExpress GridView to an .xls or .xlsx file chosen through a save dialog, then offers
 * to open the file. ExportToExcel(Form) builds a timestamped default name, shows the dialog and
 * passes the path to BeforeExportToExcel. That method pairs each grid column with the first mapper
 * whose predicate matches it, registers the column for restoring, rewrites it into a plain data
 * column, runs the export and then writes the saved settings back. The export hooks CustomizeCell
 * so that word-wrapped memo cells keep wrapping in the sheet. Errors are shown in message boxes
 * and become a false result, which skips the open prompt.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.App.Tools.GridExport;
using DevExpress.Data;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Shared.Enums;
using System.IO;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using DevExpress.Export;
using DevExpress.XtraGrid.Views.Printing;

namespace Brivitro.App.UserControls.PanelControls
{
    /*
     * This class is handling export to Excel functionality.
     * What does it do to solve differences between displayed grid and data to export?
     * * * Some data have columns defined as repository editors. The constructor defines a collection of column mappers, which mostly are replacing
     *     "repository editor columns" to "data columns". All of the operations are done for each element of the list, being a mapper.
     * * * MemoEdit cells are set to wrap words in cell.
     * * * After the export, the mapped columns are restored to their original state.
     */
    public class GridExcelExportController
    {
        private readonly SaveFileDialog excelExportSaveFileDialog;
        private readonly GridView gridView;
        private readonly string gridNameToExport;
        /// <summary>
        /// Built once per controller and reused on every export. Each entry pairs a column
        /// predicate with a way to map that column and a way to put it back. Order matters, because
        /// BeforeExportToExcel takes the first entry that matches.
        /// </summary>
        private readonly List<GridColumnMapperForExcelExport> mappers;

        public GridExcelExportController(GridView gridView, string gridNameToExport)
        {
            // The two-argument entries name their target member with nameof, so renaming that
            // interface member keeps the string in step. The three-argument entries further down
            // supply their own map and restore actions.
            mappers = new List<GridColumnMapperForExcelExport>()
            {
                new GridColumnMapperForExcelExport(x => x.Name == "nameTableColumnsGridColumn", nameof(ITableColumnsExcelExportable.FullName)),
                new GridColumnMapperForExcelExport(x => x.Name == "joinGridColumn", nameof(ITableColumnsExcelExportable.JoinColumns)),
                new GridColumnMapperForExcelExport(x => x.Name == "columnsTableConstraintsGridColumn", nameof(ITableConstraintsExcelExportable.ColumnsString)),
                new GridColumnMapperForExcelExport(x => x.Name == "nameGridColumn", nameof(IBusinessTermsExcelExportable.FullName)),
                new GridColumnMapperForExcelExport(x => x.Name == "elementSolmeTraGridColumn", nameof(ILinkedTermsExcelExportable.ElementNameWithTitleAndPath)),
                new GridColumnMapperForExcelExport(x => x.Name == "lookupValueGridColumn", nameof(ILookupsExcelExportable.ElementNameWithTitleAndPath)),
                new GridColumnMapperForExcelExport(x => x.FieldName == "LinkedElementName", nameof(IBusinessTermLinksExcelExportable.LinkedElementNameForExcelExport)),
                new GridColumnMapperForExcelExport(x => x.Name == "linkedTermsGridColumn", 
                    columnToMap =>
                    {
                        // Clearing the editor lets the exporter write the new field's raw value
                        // instead of what the repository editor displayed. Bound makes the column
                        // read LinkedTermsString directly from the row object.
                        columnToMap.ColumnEdit = null;
                        columnToMap.UnboundType = UnboundColumnType.Bound;
                        columnToMap.FieldName = nameof(IColumnLevelTermsExcelExportable.LinkedTermsString);
                    },
                    sourceColumn =>
                    {
                        // Restore factory: copies the column's current unbound type, field name
                        // and editor into locals and returns an action that writes exactly those
                        // values back. It therefore has to run while the column is still unmapped.
                        var unboundType = sourceColumn.UnboundType;
                        var fieldName = sourceColumn.FieldName;
                        var columnEdit = sourceColumn.ColumnEdit;
                        return restoredColumn =>
                        {
                            restoredColumn.UnboundType = unboundType;
                            restoredColumn.FieldName = fieldName;
                            restoredColumn.ColumnEdit = columnEdit;
                        };
                    }),
                new GridColumnMapperForExcelExport(x => x.Name == "businessAreasAndDomainsGridColumn",
                    columnToMap =>
                    {
                        columnToMap.ColumnEdit = null;
                        // Setting the String unbound type makes this an unbound text column keyed
                        // by the field name constant on DomainLinkableSummaryUserControl, rather
                        // than a read of a row property.
                        columnToMap.UnboundType = UnboundColumnType.String;
                        columnToMap.FieldName = DomainLinkableSummaryUserControl.BusinessDomainsColumnFieldNameForExcelExport;
                    },
                    sourceColumn =>
                    {
                        // Same snapshot-and-restore pattern as in the linked terms entry.
                        var unboundType = sourceColumn.UnboundType;
                        var fieldName = sourceColumn.FieldName;
                        var columnEdit = sourceColumn.ColumnEdit;
                        return restoredColumn =>
                        {
                            restoredColumn.UnboundType = unboundType;
                            restoredColumn.FieldName = fieldName;
                            restoredColumn.ColumnEdit = columnEdit;
                        };
                    }),
                new GridColumnMapperForExcelExport(x => x.Name == "dataAreasAndDomainsGridColumn",
                    columnToMap =>
                    {
                        // Same as the business domains entry, but it uses the data domains field
                        // name.
                        columnToMap.ColumnEdit = null;
                        columnToMap.UnboundType = UnboundColumnType.String;
                        columnToMap.FieldName = DomainLinkableSummaryUserControl.DataDomainsColumnFieldNameForExcelExport;
                    },
                    sourceColumn =>
                    {
                        var unboundType = sourceColumn.UnboundType;
                        var fieldName = sourceColumn.FieldName;
                        var columnEdit = sourceColumn.ColumnEdit;
                        return restoredColumn =>
                        {
                            restoredColumn.UnboundType = unboundType;
                            restoredColumn.FieldName = fieldName;
                            restoredColumn.ColumnEdit = columnEdit;
                        };
                    }),
                new GridColumnMapperForExcelExport(x => x.Name == "referencesTableColumnsGridColumn",
                    columnToMap =>
                    {
                        // Binds the column directly to the comma-delimited references property of
                        // the row object, with no editor in the way.
                        columnToMap.ColumnEdit = null;
                        columnToMap.UnboundType = UnboundColumnType.Bound;
                        columnToMap.FieldName = nameof(IColumnReferencesExcelExportable.ReferencesStringCommaDelimited);
                    },
                    sourceColumn =>
                    {
                        var unboundType = sourceColumn.UnboundType;
                        var fieldName = sourceColumn.FieldName;
                        var columnEdit = sourceColumn.ColumnEdit;
                        return restoredColumn =>
                        {
                            restoredColumn.UnboundType = unboundType;
                            restoredColumn.FieldName = fieldName;
                            restoredColumn.ColumnEdit = columnEdit;
                        };
                    }),
            };
            
            this.gridView = gridView;
            this.gridNameToExport = gridNameToExport;
            // One dialog per controller, with its FileName overwritten on each export. The
            // extension the user picks here later decides which export format is used.
            excelExportSaveFileDialog = new SaveFileDialog
            {
                DefaultExt = "xlsx",
                Filter = "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 Workbook (*.xls)|*.xls",
                Title = "Export as",
                InitialDirectory = Paths.GetDefaultDocumentationPath()
            };
        }

        public void ExportToExcel(Form owner)
        {
            // The time part uses underscores, so 14:05:09 becomes 14_05_09.
            // RemoveInvalidFilePathCharacters then gets "_" as the replacement for invalid
            // characters, which mainly matters for the grid name.
            var fileName = $"Exported {gridNameToExport} {DateTime.Now:yyyy-MM-dd HH_mm_ss}";
            fileName = Paths.RemoveInvalidFilePathCharacters(fileName, "_", false);
            excelExportSaveFileDialog.FileName = fileName;
            var dialogResult = excelExportSaveFileDialog.ShowDialog(owner);
            // Cancelling or closing the dialog ends the export here, with nothing written.
            if (dialogResult != DialogResult.OK)
            {
                return;
            }

            var path = excelExportSaveFileDialog.FileName;
            // Path.GetExtension keeps the leading dot and the user's casing, and that is what the
            // switch in the export method compares against.
            var ext = Path.GetExtension(path);
            
            // Returns false for a null grid, an unknown extension or a caught exception. Only a
            // true result leads to the open prompt.
            var exportSuccessful = BeforeExportToExcel(path, ext, owner);
            if (!exportSuccessful)
            {
                return;
            }

            OpenSavedFile(path, owner);
        }

        /*
         * After calling this method, all of the mapped columns are restored to state before export
         */
        private bool BeforeExportToExcel(string path, string ext, Form owner)
        {
            // Without a grid there is nothing to export. Returning false skips the open prompt and
            // shows no message.
            if (gridView == null)
            {
                return false;
            }

            // Keyed by column, so each mapped column is mapped and restored by the same mapper.
            var mappedColumns = new Dictionary<GridColumn, GridColumnMapperForExcelExport>();
            var columns = gridView.Columns.Cast<GridColumn>();
            foreach (var column in columns)
            {
                // The first matching mapper wins. Columns that match no mapper are exported as
                // they are shown.
                var mapper = mappers.FirstOrDefault(x => x.Predicate.Invoke(column));
                if (mapper != null)
                {
                    mappedColumns.Add(column, mapper);
                    // Registered before any Map call, so whatever is kept for restoring reflects
                    // the column as it is displayed.
                    mapper.AddColumnForRestoring(column);
                }
            }

            if (!mappedColumns.Any())
            {
                // With nothing to map or restore, the grid is exported directly.
                return ExportToExcel(path, ext, owner);
            }

            foreach (var mappedColumn in mappedColumns)
            {
                mappedColumn.Value.Map(mappedColumn.Key);
            }

            // ExportToExcel catches every exception and returns false, so the restore loop below
            // still runs when the export fails.
            var exportSuccessful = ExportToExcel(path, ext, owner);

            foreach (var mappedColumn in mappedColumns)
            {
                mappedColumn.Value.Restore(mappedColumn.Key);
            }

            return exportSuccessful;
        }

        private bool ExportToExcel(string path, string ext, Form owner)
        {
            try
            {
                // The extension is matched exactly, case included. Any other value returns false
                // without a message.
                switch (ext)
                {
                    case ".xls":
                        var xlsOptions = new XlsExportOptionsEx();
                        // Both formats hook the same cell handler, so wrapping behaves the same in
                        // xls and xlsx.
                        xlsOptions.CustomizeCell += args => SetWordWrapOnMemoEditCell(args);
                        gridView.ExportToXls(path, xlsOptions);
                        break;
                    case ".xlsx":
                        var xlsxOptions = new XlsxExportOptionsEx();
                        xlsxOptions.CustomizeCell += args => SetWordWrapOnMemoEditCell(args);
                        gridView.ExportToXlsx(path, xlsxOptions);
                        break;
                    default:
                        return false;
                }
                return true;
            }
            catch (IOException exception)
            {
                // An IOException gets a specific save-failure box with the exception text as
                // detail. Other exceptions go to general exception handling.
                GeneralMessageBoxesHandling.Show("Unable to save file " + path, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, exception.Message, owner: owner);
                return false;
            }
            catch (Exception exception)
            {
                GeneralExceptionHandling.Handle(exception, "Error while exporting grid", owner);
                return false;
            }
        }

        private void SetWordWrapOnMemoEditCell(CustomizeCellEventArgs args)
        {
            // Only data-area cells whose column wrapper exposes a GridColumn are considered.
            // Header cells and other areas keep the default formatting.
            if (args.AreaType == SheetAreaType.DataArea && args is CustomizeCellEventArgsExtended customizeCellEventArgsExtended && customizeCellEventArgsExtended.Column is ColumnImplementer columnImplementer)
            {
                var repositoryItemMemoEdit = columnImplementer.GridColumn?.ColumnEdit as RepositoryItemMemoEdit;
                if (repositoryItemMemoEdit != null &&
                    repositoryItemMemoEdit.WordWrap)
                {
                    // The new alignment object replaces any other alignment settings on the cell.
                    // Setting Handled tells the exporter to use this changed formatting.
                    args.Formatting.Alignment = new DevExpress.Export.Xl.XlCellAlignment { WrapText = true };
                    args.Handled = true;
                }
            }
        }

        private void OpenSavedFile(string path, Form owner)
        {
            try
            {
                GeneralMessageBoxesHandling.HandlingDialogResult result = GeneralMessageBoxesHandling.Show("Open saved file?", "Open", MessageBoxButtons.YesNo, MessageBoxIcon.Question, owner: owner);
                // A null result counts as No: the null-conditional gives a null DialogResult?, and
                // GetValueOrDefault turns that into DialogResult.None.
                bool openResult = (result?.DialogResult).GetValueOrDefault() == DialogResult.Yes;
                if (openResult)
                {
                    // Passing a message box provider lets Paths report problems opening the file
                    // in a box owned by the same form.
                    Paths.OpenSavedFile(path, new GeneralMessageBoxProvider(owner));
                }
            }
            catch (IOException ex)
            {
                // Open failures are reported but not rethrown, since the file has already been
                // saved by this point.
                GeneralMessageBoxesHandling.Show("Unable to open file " + path, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message, owner: owner);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, $"Unable to open file {path}", owner);
            }
        }
    }
}
