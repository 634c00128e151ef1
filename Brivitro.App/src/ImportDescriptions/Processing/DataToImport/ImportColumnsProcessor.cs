using Brivitro.App.ImportDescriptions.Tools;
using Brivitro.App.ImportDescriptions.Tools.Fields;
using Brivitro.App.UserControls;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Brivitro.App.ImportDescriptions.Processing.DataToImport
{
    /// <summary>
    /// Fills imported column rows with the current data of the matching columns of the tables in
    /// the database given by databaseId, before the import is saved.
    /// </summary>
    public class ImportColumnsProcessor : ImportProcessorBase<ColumnImportDataModel>
    {
        protected override Dictionary<string, string> RegularGridColumns { get; } = new Dictionary<string, string>
        {
            { "Schema", "Schema" },
            { "Table name", "TableName" },
            { "Column name", "ColumnName" }
        };

        protected override List<string> StatusGridColumns { get; } = new List<string>
        {
            "StatusImage",
            "ObjectImage"
        };

        public ImportColumnsProcessor(int databaseId, List<FieldDefinition> fieldDefinitions, CustomGridUserControl dataGridView)
            : base(databaseId, fieldDefinitions, dataGridView, "column")
        {
        }

        /// <summary>
        /// Schema and table name are cut like the tables' (80 characters).
        /// </summary>
        protected override bool PrepareRegularColumnField(ColumnImportDataModel rowModel, string fieldDataString, string columnFieldName)
        {
            switch (columnFieldName)
            {
                case "Schema":
                    rowModel.Schema = ImportDataModel.ShortenedString(fieldDataString, 80);
                    return true;
                case "TableName":
                    rowModel.TableName = ImportDataModel.ShortenedString(fieldDataString, 80);
                    return true;
                case "ColumnName":
                    rowModel.ColumnName = fieldDataString;
                    return true;
                default:
                    return false;
            }
        }

        protected override bool ShouldCheckExisting(string fieldName) =>
            fieldName == "Schema" || fieldName == "TableName" || fieldName == "ColumnName";

        protected override void SetExistingData(BackgroundWorker backgroundWorker)
        {
            foreach (ColumnImportDataModel row in Models)
            {
                if (backgroundWorker.CancellationPending)
                {
                    return;
                }
                SetExistingData(row);
            }
        }

        /// <summary>
        /// A column is matched by its path among nested columns, else by its name; a row with no
        /// match is cleared so no stale match stays on it.
        /// </summary>
        protected override void SetExistingData(ColumnImportDataModel model)
        {
            if (model is null)
            {
                return;
            }
            var table = ImportTablesProcessor.TryFindTable(ContainerId, model.Schema, model.TableName);
            SharedObjectTypeEnum.ObjectType? type = SharedObjectTypeEnum.StringToType(table?.ObjectType);
            var columns = table == null || !type.HasValue ? null : StaticData.UnitOfWork.Column.GetDataByTable(table.Id, true);
            var column = columns?.FirstOrDefault(x => string.Equals(x.Path, model.ColumnName, StringComparison.OrdinalIgnoreCase))
                ?? columns?.FirstOrDefault(x => string.Equals(x.Name, model.ColumnName, StringComparison.OrdinalIgnoreCase));
            if (column == null)
            {
                model.ClearData();
                return;
            }
            model.TableName = table.Name;
            model.SetData(column, SelectedCustomFields, type.Value);
            DataGridView?.RefreshData();
        }
    }
}
