/*
 * Loads table rows for description import and matches each one to an object stored in the target
 * database. PrepareRegularColumnField copies the Schema and Table name cells into the row model
 * and returns false for any other column. SetExistingData walks every model on a background
 * worker. For each model, TryFindTable looks up the stored object by schema and name, limited to
 * types that can import descriptions. A matched row gets the object's id, stored name, current
 * title, plain description, custom fields and object type; otherwise the row is cleared.
 */
using Brivitro.App.Helpers.Enums;
using Brivitro.App.ImportDescriptions.Tools;
using Brivitro.App.ImportDescriptions.Tools.Fields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Brivitro.App.ImportDescriptions.Processing.DataToImport {
    public class ImportTablesProcessor :ImportProcessorBase<TableImportDataModel> {
        protected override Dictionary<string, string> RegularGridColumns { get; } = new Dictionary<string, string> {
            { "Schema", "Schema" },
            { "Table name", "TableName" }
        };

		/// <summary>
		/// Columns that show row status and object icons rather than imported data.
		/// </summary>
		protected override List<string> StatusGridColumns { get; } = new List<string> {
            "StatusImage",
            "ObjectImage"
        }; 

        /// <summary>
        /// The string "table" is passed to the base class together with the database id, field
        /// definitions and grid control.
        /// </summary>
        public ImportTablesProcessor(int databaseId, List<FieldDefinition> fieldDefinitions, CustomGridUserControl dataGridView) 
            : base(databaseId, fieldDefinitions, dataGridView, "table") { }


        protected override bool PrepareRegularColumnField(TableImportDataModel rowModel, string fieldDataString, string columnFieldName) {
            if (columnFieldName == "Schema") {
                // Both key values go through ShortenedString with a limit of 80 before they are
                // stored on the model.
                rowModel.Schema = ImportDataModel.ShortenedString(fieldDataString, 80);
                return true;
            } else if (columnFieldName == "TableName") {
                rowModel.TableName = ImportDataModel.ShortenedString(fieldDataString, 80);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the two fields that identify a stored object trigger a new lookup; other fields
        /// return false.
        /// </summary>
        protected override bool ShouldCheckExisting(string fieldName) {
            return fieldName == "Schema" || fieldName == "TableName";
        }

        protected override void SetExistingData(BackgroundWorker backgroundWorker) {
            foreach (TableImportDataModel row in this.Models) {
                // Cancellation is checked before each row, so rows that were already matched keep
                // their data when the worker stops.
                if (backgroundWorker.CancellationPending) return;
                SetExistingData(row);
            }
        }        

        protected override void SetExistingData(TableImportDataModel model) {
            if (model is null) return;
            // A failed lookup returns null, just like a missing object, so either case clears the
            // row.
            var table = TryFindTable(this.ContainerId, model?.Schema, model?.TableName);
            if (table == null) {
                model?.ClearData();
                return;
            }
            SharedObjectTypeEnum.ObjectType? type = SharedObjectTypeEnum.StringToType(table.ObjectType);
            // An unknown type string, or a type whose UI support does not allow description
            // import, is treated as no match.
            if (!type.HasValue || ObjectTypeHelper.GetUISupport(type.Value)?.CanImportDescriptions != true) {
                model.ClearData();
                return;
            }
            model.TableId = table.Id;
            // The name is replaced with the stored name, so the row shows the object's name as it
            // is saved.
            model.TableName = table.Name;
            model.Title.CurrentValue = table.Title;
            model.Description.CurrentValue = table.DescriptionPlain;
            model.SetCustomFields(this.SelectedCustomFields, table);
            model.TableObjectType = type.Value;
            this.DataGridView?.RefreshData();
        }

        public static TableObject TryFindTable(int databaseId, string schema, string tableName) {
            try {
                // Sorting by TreeOrderNumber keeps the type list in a fixed order.
                var objectTypesTake = ObjectTypesStrategy.ObjectTypes
                    .Where(x => ObjectTypeHelper.GetUISupport(x.Key).CanImportDescriptions)
                    .OrderBy(x => x.Value.TreeOrderNumber);
                string types = string.Empty;
                foreach (var objectType in objectTypesTake) {
                    types += "'" + objectType.Value.TypeString + "',";
                }
                // Two types with TypeString A and B build "'A','B',"; Trim(',') removes the
                // trailing comma and leaves "'A','B'".
                return StaticData.UnitOfWork.Table.GetObjectByDatabaseIdSchemaName(databaseId, schema, tableName, types.Trim(','));
            } catch (Exception ex) {
                // The error is passed to GeneralExceptionHandling and null is returned, so the
                // caller continues as if no object was found.
                GeneralExceptionHandling.Handle(ex, ex.Message);
                return null;
            }

        }
    }
}
