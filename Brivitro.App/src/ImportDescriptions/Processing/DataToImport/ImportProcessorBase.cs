using Brivitro.App.ImportDescriptions.Tools;
using Brivitro.App.ImportDescriptions.Tools.Fields;
using Brivitro.App.UserControls;
using Brivitro.DataProcessing.CustomFields;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Brivitro.App.ImportDescriptions.Processing.DataToImport
{
    /// <summary>
    /// Takes the rows to import into the grid and matches each row to the catalog object it names
    /// in the container (database or glossary) given by ContainerId.
    /// </summary>
    public abstract class ImportProcessorBase<T> : IImportDataProcessor where T : ImportDataModel, new()
    {
        protected ImportProcessorBase(int containerId, List<FieldDefinition> fieldDefinitions, CustomGridUserControl dataGridView,
            string objectName, string objectsName = null)
        {
            ContainerId = containerId;
            FieldDefinitions = fieldDefinitions ?? new List<FieldDefinition>();
            DataGridView = dataGridView;
            ObjectName = objectName;
            ObjectsName = objectsName ?? string.Concat(objectName, "s");
            if (DataGridView != null)
            {
                DataGridView.CellValueChanged += DataGridView_CellValueChanged;
            }
        }

        public int ContainerId { get; }

        public List<FieldDefinition> FieldDefinitions { get; }

        public CustomGridUserControl DataGridView { get; }

        /// <summary>
        /// Name of one imported object for messages, e.g. "table".
        /// </summary>
        public string ObjectName { get; }

        public string ObjectsName { get; }

        public BindingList<T> Models { get; } = new BindingList<T>();

        /// <summary>
        /// Grid captions by model field name of the columns that identify the object.
        /// </summary>
        protected abstract Dictionary<string, string> RegularGridColumns { get; }

        /// <summary>
        /// Model fields shown as images before the other columns.
        /// </summary>
        protected abstract List<string> StatusGridColumns { get; }

        public IEnumerable<string> RegularFieldNames => RegularGridColumns.Values;

        IEnumerable<ImportDataModel> IImportDataProcessor.Rows => Models;

        void IImportDataProcessor.AddRow(IEnumerable<KeyValuePair<string, string>> cells) => AddRow(cells);

        protected IEnumerable<CustomFieldRowExtended> SelectedCustomFields =>
            FieldDefinitions.OfType<CustomFieldFieldDefinition>().Where(x => x.IsSelected).Select(x => x.CustomField);

        /// <summary>
        /// Sets the identifying field named columnFieldName; false when it is not one of them.
        /// </summary>
        protected abstract bool PrepareRegularColumnField(T rowModel, string fieldDataString, string columnFieldName);

        protected abstract bool ShouldCheckExisting(string fieldName);

        protected abstract void SetExistingData(BackgroundWorker backgroundWorker);

        protected abstract void SetExistingData(T model);

        /// <summary>
        /// Builds the grid: the status images, the identifying columns, then one column per
        /// selected field.
        /// </summary>
        public void PrepareColumns()
        {
            if (DataGridView == null)
            {
                return;
            }
            DataGridView.Columns.Clear();
            int visibleIndex = -1;
            foreach (string statusColumn in StatusGridColumns)
            {
                DataGridView.Columns.Add(GetStatusGridColumn(ref visibleIndex, statusColumn));
            }
            foreach (KeyValuePair<string, string> regularColumn in RegularGridColumns)
            {
                DataGridView.Columns.Add(GetRegularGridColumn(ref visibleIndex, regularColumn.Key, regularColumn.Value));
            }
            foreach (FieldDefinition fieldDefinition in FieldDefinitions.Where(x => x.IsSelected))
            {
                DataGridView.Columns.Add(fieldDefinition.GetGridColumn(ref visibleIndex));
            }
        }

        /// <summary>
        /// Adds one row from its cells by model field name: identifying fields go to the row, the
        /// others become the imported values of the selected fields.
        /// </summary>
        public T AddRow(IEnumerable<KeyValuePair<string, string>> cells)
        {
            T model = new T();
            foreach (KeyValuePair<string, string> cell in cells)
            {
                if (PrepareRegularColumnField(model, cell.Value, cell.Key))
                {
                    continue;
                }
                OverwriteNamedDataModel<string> field = GetField(model, cell.Key);
                if (field != null)
                {
                    field.OverwriteValue = cell.Value;
                    field.IsSelected = true;
                }
            }
            Models.Add(model);
            return model;
        }

        /// <summary>
        /// Matches every row; stops between rows when the worker is cancelled.
        /// </summary>
        public void FindExistingData(BackgroundWorker backgroundWorker)
        {
            SetExistingData(backgroundWorker);
        }

        protected virtual GridColumn GetRegularGridColumn(ref int visibleIndex, string caption, string fieldName)
        {
            GridColumn column = new GridColumn()
            {
                Caption = caption,
                FieldName = fieldName,
                Visible = true,
                VisibleIndex = ++visibleIndex,
                ColumnEdit = new RepositoryItemCustomTextEdit() { AutoHeight = false }
            };
            column.OptionsColumn.AllowShowHide = false;
            return column;
        }

        /// <summary>
        /// A changed identifying field matches the row again.
        /// </summary>
        protected void CheckValueChanged(T model, string fieldName)
        {
            if (model != null && ShouldCheckExisting(fieldName))
            {
                SetExistingData(model);
            }
        }

        private static GridColumn GetStatusGridColumn(ref int visibleIndex, string fieldName)
        {
            GridColumn column = new GridColumn()
            {
                Caption = " ",
                FieldName = fieldName,
                Visible = true,
                VisibleIndex = ++visibleIndex,
                Width = 24
            };
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.ShowCaption = false;
            column.OptionsColumn.AllowShowHide = false;
            return column;
        }

        /// <summary>
        /// "Title", "Description" or a custom field property name such as "Field12".
        /// </summary>
        private static OverwriteNamedDataModel<string> GetField(T model, string fieldName)
        {
            if (fieldName == model.Title.Name)
            {
                return model.Title;
            }
            if (fieldName == model.Description.Name)
            {
                return model.Description;
            }
            return model.Fields.FirstOrDefault(x => string.Equals(x.Name, fieldName, System.StringComparison.OrdinalIgnoreCase));
        }

        private void DataGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            CheckValueChanged(DataGridView.GetRow(e.RowHandle) as T, e.Column?.FieldName);
        }
    }
}
