/*
 * Every object built here belongs to the documentation and object type given at construction. The
 * synchronization path returns unsaved rows and reports each invalid model through the exception
 * handler. The import path writes tables and columns through StaticData.UnitOfWork, skips invalid
 * models without a message, and stops at the first failed insert. Both paths number columns and
 * link nested fields the same way, through GetColumns and GetSubtype. The history and navigation
 * services may be null and are then skipped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.MetadataServer.Repositories;
using Brivitro.App.History.Services;
using Brivitro.App.Import.DataLake.Model;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Enums.DailogEnums;
using DevExpress.XtraSplashScreen;

namespace Brivitro.App.Import.DataLake
{
    /// <summary>
    /// Turns the models read from files into structures of one documentation: rows for a
    /// synchronization (ProcessSingleObjectModel, ProcessMultipleObjectModel), or objects saved
    /// straight into the repository (ProcessImport).
    /// </summary>
    public class DataLakeImportProcessor
    {
        private readonly int databaseId;
        private readonly string databaseTitle;
        /// <summary>
        /// One object type for every model this instance processes; it also selects the subtype and
        /// sets the columns' table type.
        /// </summary>
        private readonly SharedObjectTypeEnum.ObjectType objectType;
        private readonly INavigationDataLayerController navigationDataLayerController;
        private readonly IHistoryInserterService historyInserterService;
        private readonly IImportExceptionHandler exceptionHandler;
        private readonly SplashScreenManager splashScreenManager;
        /// <summary>
        /// Passed to every ColumnRow built during an import.
        /// </summary>
        private readonly BaseCustomFieldsSupport customFieldsSupport;

        public DataLakeImportProcessor(int databaseId, string databaseTitle, SharedObjectTypeEnum.ObjectType objectType,
            INavigationDataLayerController navigationDataLayerController, IHistoryInserterService historyInserterService,
            IImportExceptionHandler exceptionHandler, SplashScreenManager splashScreenManager, BaseCustomFieldsSupport customFieldsSupport)
        {
            this.databaseId = databaseId;
            this.databaseTitle = databaseTitle;
            this.objectType = objectType;
            this.navigationDataLayerController = navigationDataLayerController;
            this.historyInserterService = historyInserterService;
            this.exceptionHandler = exceptionHandler;
            this.splashScreenManager = splashScreenManager;
            this.customFieldsSupport = customFieldsSupport;
        }

        /// <summary>
        /// The structure row of one model, marked New for a first import and Modified for a
        /// synchronization; an invalid model is reported and gives null.
        /// </summary>
        public StructureObjectRow ProcessSingleObjectModel(ObjectModel objectModel, bool isUpdate)
        {
            // A null model gives null without any message, unlike an invalid model.
            if (objectModel == null)
                return null;

            if (!objectModel.IsValid)
            {
                // Shown with a fixed "Error" caption and an OK button; the other models are still
                // processed.
                exceptionHandler?.ShowMessageBox(objectModel.ErrorMessage, "Error", MessageBoxButtonsEnum.MessageBoxButtons.Ok,
                    MessageBoxIconEnum.MessageBoxIcon.Error);
                return null;
            }

            // The title starts out equal to the object name, and every row is marked for
            // synchronization.
            var row = new StructureObjectRow
            {
                Name = objectModel.Name,
                Title = objectModel.Name,
                Location = objectModel.Location,
                Type = objectType,
                Subtype = GetSubtype(objectModel),
                DatabaseId = databaseId,
                DatabaseName = databaseTitle,
                DbmsLastModificationDate = objectModel.LastModificationDate,
                SynchronizeState = isUpdate ? SynchronizeStateEnum.SynchronizeState.Modified : SynchronizeStateEnum.SynchronizeState.New,
                ToSynchronize = true
            };
            // Columns keep the order of AllFields.
            row.Columns.AddRange(GetColumns(objectModel));
            return row;
        }

        /// <summary>
        /// The rows of all valid models; invalid ones are reported and left out.
        /// </summary>
        public List<StructureObjectRow> ProcessMultipleObjectModel(IEnumerable<ObjectModel> objectModels, bool isUpdate)
        {
            // A null list gives an empty one, and the valid models keep their order.
            return (objectModels ?? Enumerable.Empty<ObjectModel>())
                .Select(x => ProcessSingleObjectModel(x, isUpdate))
                .Where(x => x != null)
                .ToList();
        }

        /// <summary>
        /// Saves every valid model as a new object of the documentation, with its fields as
        /// columns, and records each in the history. Each saved model gets its ObjectId. Returns
        /// false as soon as an object cannot be saved.
        /// </summary>
        public bool ProcessImport(DataLakeTypeEnum.DataLakeType? dataLakeType, List<ObjectModel> objectModels, Form owner)
        {
            // Null and invalid models are skipped here without any message.
            foreach (var objectModel in (objectModels ?? new List<ObjectModel>()).Where(x => x != null && x.IsValid))
            {
                // Each table is saved as user-made, with the owner form passed to the repository;
                // a null id means the table was not saved.
                int? objectId = StaticData.UnitOfWork.Table.InsertManualTable(new TableModel
                {
                    DatabaseId = databaseId,
                    Name = objectModel.Name,
                    Title = objectModel.Name,
                    ObjectType = objectType,
                    Subtype = GetSubtype(objectModel),
                    Location = objectModel.Location,
                    Source = UserTypeEnum.UserType.User
                }, owner);

                // Tables and columns saved for earlier models stay saved, and those models keep
                // their ObjectId.
                if (!objectId.HasValue)
                    return false;

                // Each column row points at the new table's id.
                var columns = GetColumns(objectModel)
                    .Select(x => new ColumnRow(x, customFieldsSupport) { TableId = objectId.Value, ObjectType = objectType })
                    .ToList();
                // A model without fields skips the column insert. A failed column insert returns
                // false after its table has already been saved.
                if (columns.Count > 0 && !StaticData.UnitOfWork.Column.InsertManualColumn(columns, owner))
                    return false;

                // Set only once the table and its columns are both saved.
                objectModel.ObjectId = objectId.Value;
                historyInserterService?.InsertHistoryRow(databaseId, objectId.Value, objectModel.Name, null, null, objectType);
                navigationDataLayerController?.GetOrAddObjectToDataLayer(objectId.Value, objectType);
            }
            return true;
        }

        private SharedObjectSubtypeEnum.ObjectSubtype GetSubtype(ObjectModel objectModel)
        {
            // The subtype is looked up for this object type by the enum member name of the model's
            // data lake type.
            return SharedObjectSubtypeEnum.StringToType(objectType, objectModel.DataLakeType.ToString());
        }

        private IEnumerable<ColumnSynchronizationObject> GetColumns(ObjectModel objectModel)
        {
            // Positions start at 1 and run in AllFields order, so three fields get 1, 2 and 3. The
            // iterator is lazy, so each enumeration numbers the fields afresh.
            int position = 1;
            foreach (var field in objectModel.AllFields)
            {
                // ExternalId is the field's Path and ParentExternalId is its parent's Path, which
                // ties nested fields to their parent; top-level fields have no parent id. Every
                // column takes the model's modification date.
                yield return new ColumnSynchronizationObject
                {
                    DatabaseName = databaseTitle,
                    TableName = objectModel.Name,
                    TableType = SharedObjectTypeEnum.TypeToString(objectType),
                    Name = field.Name,
                    Title = field.Name,
                    Datatype = field.DataType,
                    Nullable = field.Nullable,
                    Description = field.Description,
                    Position = position++,
                    Path = field.Path,
                    Level = field.Level,
                    ParentExternalId = field.Parent?.Path,
                    ExternalId = field.Path,
                    ModifyDate = objectModel.LastModificationDate
                };
            }
        }
    }
}
