using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize.Lookups;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.UserControls.Base;
using Brivitro.Model.Data.Lookups;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Brivitro.App.UserControls.Lookups
{
    /// <summary>
    /// Lists the columns linked to a lookup so the user can pick those whose current values are
    /// imported into the lookup; errors of the last import show on the rows.
    /// </summary>
    public class ImportLookupValuesUserControl : BaseUserControl
    {
        public delegate void ColumnsSelectionChangedHandler();

        /// <summary>
        /// Raised when a column is checked or unchecked.
        /// </summary>
        public event ColumnsSelectionChangedHandler ColumnsSelectionChanged;

        private readonly GridControl gridControl = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView gridView = new GridView();
        private readonly LabelControl infoLabelControl = new LabelControl { Dock = DockStyle.Top, AutoSize = false, Height = 24 };

        private int lookupId;
        private int? focusedColumnId;
        private Predicate<LinkedColumnForImporting> columnsPredicate;
        private IDataProfilingManagerService dataProfilingManagerService;
        private List<LinkedColumnForImporting> columns = new List<LinkedColumnForImporting>();

        public GridView GridView => gridView;

        /// <summary>
        /// The checked columns whose values can be read from their databases.
        /// </summary>
        public List<LinkedColumnForImporting> SelectedColumns => columns.Where(x => x.IsSelected && x.CanFetchCurrentValues).ToList();

        public ImportLookupValuesUserControl()
        {
            gridControl.MainView = gridView;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsBehavior.AutoPopulateColumns = false;

            GridColumn selectedColumn = gridView.Columns.AddVisible(nameof(LinkedColumnForImporting.IsSelected), " ");
            selectedColumn.Width = 30;
            AddReadOnlyColumn(nameof(LinkedColumnObject.FullNameWithPathFormatted), "Column");
            AddReadOnlyColumn(nameof(LinkedColumnObject.LastLookupSynchronizationDate), "Last import");
            AddReadOnlyColumn(nameof(LinkedColumnObject.ValuesStatsCounter), "Values");
            AddReadOnlyColumn(nameof(LinkedColumnForImporting.LinkingErrorInfo), "Info");

            gridView.CellValueChanged += (s, e) =>
            {
                if (e.Column == selectedColumn)
                {
                    ColumnsSelectionChanged?.Invoke();
                }
            };

            Controls.Add(gridControl);
            Controls.Add(infoLabelControl);
        }

        /// <summary>
        /// Loads the columns linked to the lookup; the predicate keeps only some of them (e.g. those
        /// not imported for a while), the focused column is checked first.
        /// </summary>
        public void SetParameters(int lookupId, IDataProfilingManagerService dataProfilingManagerService, int? focusedColumnId = null,
            Predicate<LinkedColumnForImporting> columnsPredicate = null)
        {
            this.lookupId = lookupId;
            this.dataProfilingManagerService = dataProfilingManagerService;
            this.focusedColumnId = focusedColumnId;
            this.columnsPredicate = columnsPredicate;
            RefreshData();
        }

        /// <summary>
        /// Reads the linked columns again; columns that can be imported are checked (or only the
        /// focused one when one was given).
        /// </summary>
        public void RefreshData()
        {
            columns = lookupId <= 0
                ? new List<LinkedColumnForImporting>()
                : StaticData.UnitOfWork.Lookups.GetLinkedColumns(lookupId)
                    .Select(x => new LinkedColumnForImporting(x, x.ObjectDocumentationType, x.ObjectDocumentationClass,
                        dataProfilingManagerService != null && LookupsHelper.CanAddValuesFromDatabase(
                            SharedDatabaseTypeEnum.StringToType(x.ObjectDocumentationType), false, dataProfilingManagerService)))
                    .Where(x => columnsPredicate == null || columnsPredicate(x))
                    .ToList();

            foreach (LinkedColumnForImporting column in columns)
            {
                column.IsSelected = column.CanFetchCurrentValues && (focusedColumnId == null || column.ElementId == focusedColumnId);
            }

            RefreshLookupValuesCount();
            gridControl.DataSource = columns;
            SetInfo();
            ColumnsSelectionChanged?.Invoke();
        }

        /// <summary>
        /// Counts again how many of the lookup's values each column holds.
        /// </summary>
        public void RefreshLookupValuesCount()
        {
            if (lookupId > 0)
            {
                LookupsHelper.RefreshLookupValuesCount(lookupId, columns);
            }

            gridView.RefreshData();
        }

        /// <summary>
        /// Commits the cell being edited, so the selection read afterwards is current.
        /// </summary>
        public void PostEditor()
        {
            gridView.PostEditor();
        }

        /// <summary>
        /// Shows the errors the import left on the columns.
        /// </summary>
        public void AfterSavingWithErrors()
        {
            gridView.RefreshData();
            infoLabelControl.Text = "Values of some columns were not imported; see the Info column.";
        }

        private void SetInfo()
        {
            infoLabelControl.Text = columns.Count == 0
                ? "There are no columns to import values from."
                : columns.Any(x => !x.CanFetchCurrentValues)
                    ? "Values of some columns cannot be read from their databases."
                    : "Select the columns to import values from.";
        }

        private void AddReadOnlyColumn(string fieldName, string caption)
        {
            GridColumn column = gridView.Columns.AddVisible(fieldName, caption);
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.ReadOnly = true;
        }
    }
}
