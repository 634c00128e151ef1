/*
 * Turns matched import rows with a selection into Table records, writes them in one batch, then
 * stores their custom field values and history. Each table's stored title and HTML description are
 * read from the repository first, so an unselected value is written back exactly as stored. An
 * imported description goes through PrepareValue.FixDescription for the formatted field, while its
 * raw text fills DescriptionPlain. Rows whose stored table is not found are dropped. An empty
 * batch returns true, and a failed update returns false before custom fields, history, reload and
 * summary.
 */
using Brivitro.App.History.Services;
using Brivitro.App.ImportDescriptions.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.DataProcessing.Classes;
using Brivitro.Model.Data.History;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.ImportDescriptions.Processing.Saving
{
    /// <summary>
    /// Saves the selected imported titles, descriptions and custom field values of the matched
    /// tables; what was not selected keeps its stored value.
    /// </summary>
    public class SaveTablesProcessor : SaveProcessorBase<TableImportDataModel>
    {
        /// <summary>
        /// Receives the history records collected while the tables are built; they are inserted
        /// only after the batch update succeeds.
        /// </summary>
        private readonly IHistoryInserterService historyInserterService;

        public SaveTablesProcessor(CustomFieldsSupport customFieldsSupport, IEnumerable<ImportDataModel> modelsGeneral,
            IHistoryInserterService historyInserterService) : base(customFieldsSupport)
        {
            // Every row must be a TableImportDataModel; Cast throws InvalidCastException on any
            // other row type when ToList runs.
            Models = modelsGeneral.Cast<TableImportDataModel>().ToList();
            this.historyInserterService = historyInserterService;
        }

        public override bool ProcessSaving(int databaseId, Form owner)
        {
            var history = new List<HistoryModel>();
            // Each table is kept with its row so that the row's TableObjectType can be used when
            // custom field values are written after the batch update.
            var tables = new List<(Table Table, TableImportDataModel Model)>();
            foreach (var model in Models.Where(x => x.IsValid && x.IsAnySelected))
            {
                // The stored description keeps its formatting when no new one is imported.
                var stored = StaticData.UnitOfWork.Table.GetTableObjectWithTitleAndHtmlDescription(model.TableId.Value);
                // A table missing from the repository is skipped silently and gets no update and
                // no history.
                if (stored == null)
                {
                    continue;
                }
                var table = new Table
                {
                    Id = model.TableId.Value,
                    Title = model.Title.IsSelectedAndImported ? model.Title.OverwriteValue : stored.Title,
                    Description = model.Description.IsSelectedAndImported ? PrepareValue.FixDescription(model.Description.OverwriteValue) : stored.Description,
                    DescriptionPlain = model.Description.IsSelectedAndImported ? model.Description.OverwriteValue : stored.DescriptionPlain
                };
                SetCustomFields(table, model);
                tables.Add((table, model));
                // The change flags compare with the stored values, not the row's current values.
                // The description flag compares the prepared HTML, so it is true whenever the
                // prepared text differs from the stored description.
                AddHistory(databaseId, history, table.Id, model, table.Title, table.Description, table.DescriptionPlain,
                    table.Title != stored.Title, table.Description != stored.Description, model.TableObjectType, "tables");
            }
            // A batch with nothing to write counts as a successful save.
            if (tables.Count == 0)
            {
                return true;
            }

            // If the batch update fails, no custom field values or history are written and no
            // summary is shown.
            if (!StaticData.UnitOfWork.Table.UpdateTablesFromImportDescriptions(tables.Select(x => x.Table).ToArray()))
            {
                return false;
            }
            // Custom field values are written only after the tables were updated, using each row's
            // own object type.
            tables.ForEach(x => UpdateCustomFieldValues(x.Model.TableObjectType, x.Table.Id, x.Table));
            historyInserterService.InsertCustomFieldsToHistory(history);
            CustomFieldsSupport.LoadCustomFields(Licences.Licence.GetCustomFieldsLimit(), true);
            ShowSummaryMessage(owner);
            return true;
        }
    }
}
