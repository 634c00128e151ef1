/*
 * Builds Column records from the import rows that are matched and have at least one selected
 * value, writes them to the repository in one batch, then stores their custom field values and
 * history. For each value, a selected import wins; otherwise the value the row held when it was
 * matched is written back. The change flags passed to AddHistory are therefore true only for
 * values that differ from the matched ones. An empty batch returns true without touching the
 * database, and a failed batch update returns false before any custom fields, history, reload or
 * summary.
 */
using Brivitro.App.History.Services;
using Brivitro.App.ImportDescriptions.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Model.Data.History;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.ImportDescriptions.Processing.Saving
{
    /// <summary>
    /// Saves the selected imported titles, descriptions and custom field values of the matched
    /// columns; what was not selected keeps the value the column had when it was matched.
    /// </summary>
    public class SaveColumnsProcessor : SaveProcessorBase<ColumnImportDataModel>
    {
        /// <summary>
        /// Receives the history records collected while the columns are built; they are inserted
        /// only after the batch update succeeds.
        /// </summary>
        private readonly IHistoryInserterService historyInserterService;

        public SaveColumnsProcessor(CustomFieldsSupport customFieldsSupport, IEnumerable<ImportDataModel> modelsGeneral,
            IHistoryInserterService historyInserterService) : base(customFieldsSupport)
        {
            // Every row must be a ColumnImportDataModel; Cast throws InvalidCastException on any
            // other row type when ToList runs.
            Models = modelsGeneral.Cast<ColumnImportDataModel>().ToList();
            this.historyInserterService = historyInserterService;
        }

        public override bool ProcessSaving(int databaseId, Form owner)
        {
            var history = new List<HistoryModel>();
            var columns = new List<Column>();
            // Unmatched rows and rows with nothing selected are skipped, so they never reach the
            // update.
            foreach (var model in Models.Where(x => x.IsValid && x.IsAnySelected))
            {
                var column = new Column
                {
                    ColumnId = model.ColumnId.Value,
                    TableId = model.TableId,
                    Title = model.Title.IsSelectedAndImported ? model.Title.OverwriteValue : model.Title.CurrentValue,
                    Description = model.Description.IsSelectedAndImported ? model.Description.OverwriteValue : model.Description.CurrentValue
                };
                SetCustomFields(column, model);
                columns.Add(column);
                // Example: a selected imported title "Orders" over a current "Order" gives a title
                // flag of true, while an unselected title equals its current value and gives
                // false.
                AddHistory(databaseId, history, column.ColumnId, model, column.Title, column.Description, column.Description,
                    column.Title != model.Title.CurrentValue, column.Description != model.Description.CurrentValue, SharedObjectTypeEnum.ObjectType.Column, "columns");
            }
            // A batch with nothing to write counts as a successful save.
            if (columns.Count == 0)
            {
                return true;
            }

            // If the batch update fails, no custom field values or history are written and no
            // summary is shown.
            if (!StaticData.UnitOfWork.Column.UpdateColumnsFromManualImport(columns.ToArray()))
            {
                return false;
            }
            // Custom field values are written per column, and only after the columns themselves
            // were updated.
            columns.ForEach(x => UpdateCustomFieldValues(SharedObjectTypeEnum.ObjectType.Column, x.ColumnId, x));
            historyInserterService.InsertCustomFieldsToHistory(history);
            CustomFieldsSupport.LoadCustomFields(Licences.Licence.GetCustomFieldsLimit(), true);
            ShowSummaryMessage(owner);
            return true;
        }
    }
}
