/*
 * Reads and writes classificators, classification masks and column classification values by
 * passing them to the Commands select and manipulation objects, and shapes the results into row
 * models for editing. Every save method sorts rows by RowState: new rows with Id 0 are inserted,
 * edited rows with Id above 0 are updated, and deleted rows with Id above 0 are removed. Saving or
 * deleting a classificator first adjusts its linked custom fields, through a freshly loaded
 * ClassificatorCustomFieldsService and App.StaticData.UnitOfWork, and only then runs the
 * classificator command. Column classification updates turn checked models into per-column lists
 * over five field slots, and write history for each column through a callback.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Classification.UserControls.Classes;
using Brivitro.App.Forms.Tools;
using Brivitro.App.History.Helpers;
using Brivitro.App.History.Services;
using Brivitro.App.Tools.ClassificationSummary;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.DataProcessing.Classificator;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Helpers;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Classificator;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.History;
using Brivitro.Model.Data.Tables;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Tracking.Helpers;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
	/// <summary>
	/// Declares no fields of its own, so no state carries over between calls; the public methods
	/// either pass straight through to Commands or combine several of them.
	/// </summary>
	public sealed class ClassificatorMetaRepository : Brivitro.Data.DataAccess.LocalDatabase.Base.Repository, IClassificatorMetaRepository
	{
        #region constructors overloads
        /// <summary>
        /// The Entity Framework context goes unchanged to the base Repository.
        /// </summary>
        public ClassificatorMetaRepository(RepositoryDbContext context) : base(context) { }
        #endregion

        #region import / export

        /// <summary>
        /// Returns null when CheckIfMaskExists finds no mask with this name. Otherwise it builds
        /// one presence entry per classificator, sets IsPresent on the entries that have a stored
        /// presence record, and attaches the mask's stored patterns.
        /// </summary>
        public ClassificationMaskRow GetMaskFromRepository(string maskName, int? classificatorId = null)
        {
            if (!CheckIfMaskExists(maskName))
            {
                return null;
            }
            ClassificationMaskRow maskRow = new ClassificationMaskRow { MaskName = maskName };
            // Classificators are sorted by Title before they are passed to
            // SetClassificatorsInPresence together with classificatorId.
            var classificators = GetClassificators().OrderBy(x => x.Title);
            maskRow.SetClassificatorsInPresence(classificators, classificatorId);
            var maskPresence = GetClassificationMaskPresence(maskName);
            foreach (var p in maskPresence)
            {
                // Sets IsPresent on every entry whose classificator id matches the record. A
                // presence record for a classificator missing from the list changes nothing.
                maskRow.PresenceInClassificators.Where(x => x.Classificator.Id == p.ClassificatorId).ForEach(x => { x.IsPresent = true; });
            }
            // Each pattern row gets a reference back to maskRow.
            maskRow.Patterns = GetClassificationMaskPatterns(maskName).Select(x => new ClassificationMaskPatternRow(maskRow, x)).ToList();
            return maskRow;
        }

        /// <summary>
        /// Builds mask rows only from stored patterns grouped by MaskName, so a mask that has no
        /// patterns does not appear. PresenceInClassificators is left as the constructor sets it.
        /// </summary>
        public List<ClassificationMaskRow> GetMasksFromRepositoryWithoutPresenceData()
        {
            List<ClassificationMaskRow> maskRows = new List<ClassificationMaskRow>();
            var rows = GetClassificationMasksPatterns().GroupBy(x => x.MaskName);
            foreach (var group in rows)
            {
                ClassificationMaskRow maskRow = new ClassificationMaskRow { MaskName = group.Key };
                group.ForEach(x => maskRow.Patterns.Add(new ClassificationMaskPatternRow(maskRow, x)));
                maskRows.Add(maskRow);
            }
            return maskRows;
        }

        /// <summary>
        /// Sends three arrays in one command: the names of masks to delete, the presence rules to
        /// add, and, for each mask name, the classificator ids to remove. For example, mask A with
        /// changed entries for classificators 3 (present) and 7 (not present) gives a rule for 3
        /// and the tuple (A, [7]).
        /// </summary>
        public void SaveClassificationMasksPresence(IEnumerable<ClassificationMaskRow> masksToDelete, IEnumerable<ClassificationMaskRow> changedMasks)
        {
            var presenceRows = changedMasks?.SelectMany(x => x.PresenceInClassificators)?.Where(x => x.IsChanged);
            // Grouping by MaskName gives one tuple per mask, listing every classificator id it
            // loses.
            var presenceRowsToDelete = presenceRows?.Where(x => x.IsChanged && !x.IsPresent).GroupBy(x => x.MaskName);
            Commands.Manipulation.Classificator.SaveClassificationMasksPresence(masksToDelete.Select(x => x.MaskName).ToArray(),
                presenceRows.Where(x => x.IsChanged && x.IsPresent).Select(x => x.ToClassificationRule()).ToArray(), presenceRowsToDelete.Select(x => new Tuple<string, int[]>(x.Key, x.Select(y => y.ClassificatorId).ToArray())).ToArray());
        }

        /// <summary>
        /// Picks the command from mask.RowState. ChangedManagingRow means a new mask,
        /// DeletedManagingRow removes it, and EditedManagingRow renames it and applies the pattern
        /// and presence changes. Any other state does nothing.
        /// </summary>
        public void SaveClassificationMask(ClassificationMaskRow mask, string originalMaskName)
        {
            if (mask.RowState is ManagingRowsEnum.ManagingRows.ChangedManagingRow)
            {
                // Only patterns that are ChangedManagingRow with Id 0 are inserted. Presence
                // entries go in only if they are changed and present.
                Commands.Manipulation.Classificator.InsertClassificationMask(mask.Patterns.Where(x => x.RowState == ManagingRowsEnum.ManagingRows.ChangedManagingRow && x.Id == 0).ToArray(), mask.PresenceInClassificators.Where(x => x.IsChanged && x.IsPresent).Select(x => x.ToClassificationRule()).ToArray());
                return;
            }
            if (mask.RowState == ManagingRowsEnum.ManagingRows.DeletedManagingRow)
            {
                // Deletion uses the current MaskName, not originalMaskName.
                Commands.Manipulation.Classificator.DeleteClassificationMask(mask.MaskName);
                return;
            }
            if (mask.RowState == ManagingRowsEnum.ManagingRows.EditedManagingRow)
            {
                // originalMaskName finds the stored mask when MaskName was edited. Deleted and
                // edited patterns must have Id above 0, so a pattern that was added and then
                // deleted before any save is dropped without a command. Presence entries that are
                // changed and not present give the classificator ids to unlink.
                Commands.Manipulation.Classificator.UpdateClassificationMask(originalMaskName, mask.MaskName, mask.Patterns.Where(x => x.RowState == ManagingRowsEnum.ManagingRows.ChangedManagingRow && x.Id == 0).ToArray(),
                    mask.Patterns.Where(x => x.RowState == ManagingRowsEnum.ManagingRows.DeletedManagingRow && x.Id > 0).Select(x => x.Id).ToArray(), mask.Patterns.Where(x => x.RowState == ManagingRowsEnum.ManagingRows.EditedManagingRow && x.Id > 0).ToArray(),
                    mask.PresenceInClassificators.Where(x => x.IsChanged && x.IsPresent).Select(x => x.ToClassificationRule()).ToArray(), mask.PresenceInClassificators.Where(x => x.IsChanged && !x.IsPresent).Select(x => x.ClassificatorId).ToArray());
            }
        }

        /// <summary>
        /// ChangedManagingRow saves a new classificator with its new rules (Id 0) and records a
        /// tracking event. EditedManagingRow updates the linked custom fields first and then the
        /// classificator. Other states do nothing.
        /// </summary>
        public void SaveClassification(ClassificatorModelRow classificatorModelRow, CustomFieldsSupport customFieldsSupport)
        {
            if (classificatorModelRow.RowState is ManagingRowsEnum.ManagingRows.ChangedManagingRow)
            {
                Commands.Manipulation.Classificator.SaveClassificator(classificatorModelRow, classificatorModelRow.Rules.Where(
                    x => x.RowState == ManagingRowsEnum.ManagingRows.ChangedManagingRow && x.Id == 0).ToArray());
                Brivitro.Tracking.Helpers.Tracking.ClassificationTrackingHelper.TrackClassificationAdded();
            }
            else if (classificatorModelRow.RowState == ManagingRowsEnum.ManagingRows.EditedManagingRow)
            {
                // The service reloads all custom fields on each call, so its AllCustomFields
                // reflects the current store.
                var service = GetCustomFieldsService(customFieldsSupport);
                // Only custom fields linked to this classificator's field slots are fetched, then
                // converted for the update.
                var fields = CustomFieldDB.GetConvertedCustomFieldWithOpenGeneralTypeChange(GetCustomFields(customFieldsSupport, classificatorModelRow.Fields));

                foreach (var cf in fields)
                {
                    // A custom field matches a slot when the slot's Id equals the field's
                    // CustomFieldId.
                    var classField = classificatorModelRow.Fields.FirstOrDefault(y => y.Id == cf.CustomFieldId);
                    if (classField != null)
                    {
                        if (classField.RowState == ManagingRowsEnum.ManagingRows.DeletedManagingRow)
                        {
                            // A deleted slot sets IsToDelete on its custom field, and the field
                            // still goes through UpdateCustomField with the classificator title.
                            cf.IsToDelete = true;
                        }
                        service.UpdateCustomField(cf, classField, classificatorModelRow.Title);
                    }
                }

                // The custom field changes are stored before UpdateClassificator runs.
                App.StaticData.UnitOfWork.CustomField.UpdateCustomFields(fields.ToArray());

                // Rules are split three ways: new ones (ChangedManagingRow, Id 0), edited ones
                // (EditedManagingRow, Id above 0) and the ids of deleted ones (DeletedManagingRow,
                // Id above 0).
                Commands.Manipulation.Classificator.UpdateClassificator(classificatorModelRow,
                    classificatorModelRow.Rules.Where(x => x.RowState == ManagingRowsEnum.ManagingRows.ChangedManagingRow && x.Id == 0).ToArray(),
                    classificatorModelRow.Rules.Where(x => x.RowState == ManagingRowsEnum.ManagingRows.EditedManagingRow && x.Id > 0).ToArray(),
                    classificatorModelRow.Rules.Where(x => x.RowState == ManagingRowsEnum.ManagingRows.DeletedManagingRow && x.Id > 0).Select(x => x.Id).ToArray());
            }
        }
        /// <summary>
        /// Sets IsToDelete on every custom field linked to the classificator and stores that
        /// change, then deletes the classificator by Id.
        /// </summary>
        public void DeleteClassification(ClassificatorModelRow classificatorModelRow, CustomFieldsSupport customFieldsSupport)
        {
            var fields = CustomFieldDB.GetConvertedCustomFieldWithOpenGeneralTypeChange(GetCustomFields(customFieldsSupport, classificatorModelRow.Fields));
            fields.ForEach(x => x.IsToDelete = true);
            App.StaticData.UnitOfWork.CustomField.UpdateCustomFields(fields.ToArray());
            Commands.Manipulation.Classificator.DeleteClassificator(classificatorModelRow.Id);
        }

        /// <summary>
        /// Skips slots whose Id is null or 0. A slot whose Id is not found among the loaded custom
        /// fields is left out without an error, so the result can be shorter than the number of
        /// linked slots.
        /// </summary>
        public List<CustomFieldRow> GetCustomFields(CustomFieldsSupport customFieldsSupport, IEnumerable<ClassificatorCustomField> fields)
        {
            List<CustomFieldRow> customFields = new List<CustomFieldRow>();
            var service = GetCustomFieldsService(customFieldsSupport);
            var fieldsLinked = fields.Where(x => x.Id != null && x.Id != 0);
            foreach (var field in fieldsLinked)
            {
                var cf = service.AllCustomFields.FirstOrDefault(x => x.CustomFieldId == field.Id);
                if (cf != null)
                {
                    customFields.Add(cf);
                }
            }
            return customFields;
        }

        /// <summary>
        /// Returns one container per used field. An existing custom field with the same id is
        /// reused; otherwise the service creates one. Fields created so far in this call are passed
        /// along in customFieldsRows, so each new creation can see the earlier ones.
        /// </summary>
        public List<ClassificatorCustomFieldContainer> GetCustomFields(CustomFieldsSupport customFieldsSupport, IClassificatorModel classificatorModel)
        {
            List<ClassificatorCustomFieldContainer> customFieldsModels = new List<ClassificatorCustomFieldContainer>();
            List<CustomFieldRow> customFieldsRows = new List<CustomFieldRow>();
            var service = GetCustomFieldsService(customFieldsSupport);
            foreach (var customField in classificatorModel.UsedFields)
            {
                ClassificatorCustomFieldContainer container = new ClassificatorCustomFieldContainer { ClassificatorCustomField = customField, ClassificatorTitle = classificatorModel.Title };
                var cf = service.AllCustomFields.FirstOrDefault(x => x.CustomFieldId == customField.Id);
                if (cf == null)
                {
                    container.CustomField = service.CreateCustomField(customField, customFieldsRows, classificatorModel.Title);
                    customFieldsRows.Add(container.CustomField);
                }
                else
                {
                    container.CustomField = cf;
                }
                customFieldsModels.Add(container);
            }
            return customFieldsModels;
        }

        /// <summary>
        /// LoadAllCustomFields runs before the service is returned, because the callers read
        /// AllCustomFields right away.
        /// </summary>
        private ClassificatorCustomFieldsService GetCustomFieldsService(CustomFieldsSupport customFieldsSupport)
        {
            ClassificatorCustomFieldsService service = new ClassificatorCustomFieldsService(customFieldsSupport);
            service.LoadAllCustomFields();
            return service;
        }

        #region classification summary

        /// <summary>
        /// Returns at once on null or empty data. Otherwise the checked models go to
        /// UpdateCustomFields together with two callbacks: one writes history per update model, the
        /// other advances the progress form and marks the matching source model as saved.
        /// </summary>
        public void UpdateColumnsClassifications(IEnumerable<ClassificatorDataModel> data, IProgressInvoker progressInvoker = null, BackgroundWorker worker = null)
        {
            if (data == null || !data.Any())
            {
                return;
            }
            IEnumerable<Brivitro.Data.Base.Commands.Parameters.Types.ClassificatorUpdateModel> classificationModels = MapToClassificatorUpdateModels(data);
            Commands.Manipulation.Columns.UpdateCustomFields(classificationModels.ToArray(), SaveClassificationHistory,
                x =>
                {
                    progressInvoker?.StepProgressWaitForm();
                    // The source model is found by ColumnId and DatabaseId together. If several
                    // models share both values, only the first gets SavingCompleted.
                    var row = data.Where(y => y.ColumnId == x.ColumnId && y.DatabaseId == x.DatabaseId).FirstOrDefault();
                    row?.SavingCompleted();
                }, null, worker);
        }

        /// <summary>
        /// The transaction argument is not used here. History is written through
        /// App.StaticData.UnitOfWork.
        /// </summary>
        private void SaveClassificationHistory(Brivitro.Data.Base.Commands.Parameters.Types.ClassificatorUpdateModel classificatorUpdateModel, DbTransaction transaction)
        {
            // A new HistoryInserterService over the shared UnitOfWork is created for each update
            // model.
            HistoryInserterService historyInserter = new HistoryInserterService(App.StaticData.UnitOfWork);
            var history = HistoryColumnsParametersLookupValuesHelper.GetClassificatorHistoryModels(classificatorUpdateModel);
            historyInserter.InsertHistoryModels(history);
        }

        /// <summary>
        /// Keeps only models with IsChecked equal to true. A model none of whose five slots is
        /// marked for saving produces no update model at all.
        /// </summary>
        private IEnumerable<Brivitro.Data.Base.Commands.Parameters.Types.ClassificatorUpdateModel> MapToClassificatorUpdateModels(IEnumerable<ClassificatorDataModel> models)
        {
            List<Brivitro.Data.Base.Commands.Parameters.Types.ClassificatorUpdateModel> updateModels = new List<Brivitro.Data.Base.Commands.Parameters.Types.ClassificatorUpdateModel>();
            foreach (var x in models.Where(x => x.IsChecked == true))
            {
                Brivitro.Data.Base.Commands.Parameters.Types.ClassificatorUpdateModel updateModel = new Brivitro.Data.Base.Commands.Parameters.Types.ClassificatorUpdateModel
                {
                    ColumnId = x.ColumnId,
                    DatabaseId = x.DatabaseId
                };
                // Slots run from 1 to 5, matching the five custom field slots built in
                // MapToClassificatorModel. For example, if slots 2 and 4 are marked for saving,
                // Fields gets two entries with their DB names and update values.
                for (int i = 1; i <= 5; i++)
                {
                    if (x.IsFieldForSaving(i))
                    {
                        // IsFieldChecked copies the model's IsChecked, which the filter above has
                        // already required to be true.
                        updateModel.Fields.Add(new Brivitro.Data.Base.Commands.Parameters.Types.CustomFieldModel
                        {
                            FieldName = x.GetFieldDBName(i),
                            FieldUpdateTo = x.GetFieldUpdateValue(i),
                            IsFieldChecked = x.IsChecked
                        });
                    }
                }
                if (updateModel.Fields.Count > 0)
                {
                    updateModels.Add(updateModel);
                }
            }
            return updateModels;
        }

        public IEnumerable<ColumnWithTableAndDatabaseObject> GetColumnsWithTableAndDatabase(IEnumerable<string> fields)
        {
            return Commands.Select.Classificator.GetColumnsWithTableAndDatabase(fields);
        }

        /// <summary>
        /// Same query as the synchronous overload, with cancellation passed through.
        /// </summary>
        public async Task<IEnumerable<ColumnWithTableAndDatabaseObject>> GetColumnsWithTableAndDatabaseAsync(IEnumerable<string> fields, CancellationToken cancellationToken)
        {
            return await Commands.Select.Classificator.GetColumnsWithTableAndDatabase(fields, cancellationToken);
        }

        #endregion

        #region profiling disabled
        /// <summary>
        /// A null list is ignored. An empty one is still passed to the command.
        /// </summary>
        public void UpdateProfilingDisabled(List<ClassificatorModel> classificatorCustomFields)
        {
            if (classificatorCustomFields == null)
            {
                return;
            }
            Commands.Manipulation.Classificator.SaveClassificatorProfilingDisabled(classificatorCustomFields);
        }

        /// <summary>
        /// Passes the column id and token through unchanged.
        /// </summary>
        public async Task<bool> CheckIfColumnValueProfilingIsDisabledByClassificationAsync(int columnId, CancellationToken cancellationToken)
        {
            return await Commands.Select.Classificator.CheckIfColumnValueProfilingIsDisabledByClassificationAsync(columnId, cancellationToken);
        }

        #endregion

        /// <summary>
        /// Converts the row fields with BaseCustomFieldDB.ConvertToCustomField before the query.
        /// </summary>
        public async Task<List<Brivitro.Model.Data.Classificator.Classification>> GetClassificationsAsync(int classificationId, IEnumerable<CustomFieldRow> rowFields, IEnumerable<string> fieldValuesNames,
            IEnumerable<int> databasesIds, CancellationToken cancellationToken)
        {
            // The Select is deferred, so each row is converted only when the command enumerates
            // fields.
            var fields = rowFields.Select(x => BaseCustomFieldDB.ConvertToCustomField(x, false));
            return await Commands.Select.Classificator.GetClassifications(classificationId, fields, fieldValuesNames, databasesIds, cancellationToken);
        }
        /// <summary>
        /// Every call runs the query again and maps each result row into a ClassificatorModel with
        /// five field slots.
        /// </summary>
        public IEnumerable<ClassificatorModel> GetClassificators()
        {
            return MapToClassificatorModel(Commands.Select.Classificator.GetClassificators());
        }

        public List<ClassificationStats> GetClassificationStats(string customFieldFieldName)
        {
            return Commands.Select.Classificator.GetClassificationStats(customFieldFieldName);
        }

        public List<ClassificationRule> GetClassificationRules(int classificatorId)
        {
            return Commands.Select.Classificator.GetClassificationRules(classificatorId);
        }

        public List<ClassificationMaskPattern> GetClassificationMasksPatterns()
        {
            return Commands.Select.Classificator.GetClassificationMasksPatterns();
        }

        public List<ClassificationMaskPattern> GetClassificationMaskPatterns(string maskName)
        {
            return Commands.Select.Classificator.GetClassificationMaskPatterns(maskName);
        }

        public List<Brivitro.Model.Data.Classificator.ClassificationMaskPresence> GetClassificationMasksPresence()
        {
            return Commands.Select.Classificator.GetClassificationMasksPresence();
        }

        public List<Brivitro.Model.Data.Classificator.ClassificationMaskPresence> GetClassificationMaskPresence(string maskName)
        {
            return Commands.Select.Classificator.GetClassificationMaskPresence(maskName);
        }
        public bool CheckIfMaskExists(string maskName)
        {
            return Commands.Select.Classificator.CheckIfMaskExists(maskName);
        }
        public List<string> GetFieldsTitlesForClassification()
        {
            return Commands.Select.Classificator.GetFieldsTitlesForClassification();
        }

        /// <summary>
        /// Gathers the Id of every slot with a non-null Id across all classificators. Distinct
        /// makes an id shared by two classificators appear once.
        /// </summary>
        public IEnumerable<int> CustomFieldsId()
        {
            List<int> ids = new List<int>();
            foreach (var classificator in GetClassificators())
            {
                foreach (var field in classificator.Fields.Where(x => x.Id != null).ToArray())
                {
                    ids.Add(field.Id.Value);
                }
            }

            // Distinct is deferred and runs each time the result is enumerated.
            return ids.Distinct();
        }

        /// <summary>
        /// The five nullable ids go to the command in slot order 1 to 5.
        /// </summary>
        public void UpdateClassification(int classificationId, int? field1Id, int? field2Id, int? field3Id, int? field4Id, int? field5Id)
        {
            Commands.Manipulation.Classificator.UpdateClassification(classificationId, field1Id, field2Id, field3Id, field4Id, field5Id);
        }

        /// <summary>
        /// Turns each flat database row into a classificator with exactly five field slots,
        /// numbered 1 to 5. Slots are added even when their Id is null. Titles are trimmed, and a
        /// null name stays null.
        /// </summary>
        private IEnumerable<ClassificatorModel> MapToClassificatorModel(IEnumerable<ClassificatorDbDataModel> view)
        {
            List<ClassificatorModel> classificators = new List<ClassificatorModel>();
            foreach (ClassificatorDbDataModel row in view)
            {
                ClassificatorModel classificator = new ClassificatorModel
                {
                    Title = row.Title,
                    Description = row.Description,
                    DescriptionPlain = row.DescriptionPlain,
                    DescriptionSearch = row.DescriptionSearch,
                    Id = row.ClassificatorId,
                    DisplayName = row.DisplayName,
                };
                // ValueFieldName is a fixed column name for each slot; only the numeral changes
                // from slot to slot.
                ClassificatorCustomField cf1 = new ClassificatorCustomField
                {
                    Number = 1,
                    Title = (row.CustomField_1_Name)?.Trim(),
                    Id = row.CustomField_1_Id,
                    Definition = row.CustomField_1_Definition,
                    ProfilingDistributionDisabled = row.CustomField_1_Profiling_Distribution_Disabled,
                    ProfilingValuesDisabled = row.CustomField_1_Profiling_Values_Disabled,
                    ValueFieldName = "custom_field_1_value",
                    CustomFieldClassId = row.CustomField_1_ClassId,
                    CustomFieldFieldName = row.CustomField_1_FieldName
                };
                ClassificatorCustomField cf2 = new ClassificatorCustomField
                {
                    Number = 2,
                    Title = (row.CustomField_2_Name)?.Trim(),
                    Id = row.CustomField_2_Id,
                    Definition = row.CustomField_2_Definition,
                    ProfilingDistributionDisabled = row.CustomField_2_Profiling_Distribution_Disabled,
                    ProfilingValuesDisabled = row.CustomField_2_Profiling_Values_Disabled,
                    ValueFieldName = "custom_field_2_value",
                    CustomFieldClassId = row.CustomField_2_ClassId,
                    CustomFieldFieldName = row.CustomField_2_FieldName
                };
                ClassificatorCustomField cf3 = new ClassificatorCustomField
                {
                    Number = 3,
                    Title = (row.CustomField_3_Name)?.Trim(),
                    Id = row.CustomField_3_Id,
                    Definition = row.CustomField_3_Definition,
                    ProfilingDistributionDisabled = row.CustomField_3_Profiling_Distribution_Disabled,
                    ProfilingValuesDisabled = row.CustomField_3_Profiling_Values_Disabled,
                    ValueFieldName = "custom_field_3_value",
                    CustomFieldClassId = row.CustomField_3_ClassId,
                    CustomFieldFieldName = row.CustomField_3_FieldName
                };
                ClassificatorCustomField cf4 = new ClassificatorCustomField
                {
                    Number = 4,
                    Title = (row.CustomField_4_Name)?.Trim(),
                    Id = row.CustomField_4_Id,
                    Definition = row.CustomField_4_Definition,
                    ProfilingDistributionDisabled = row.CustomField_4_Profiling_Distribution_Disabled,
                    ProfilingValuesDisabled = row.CustomField_4_Profiling_Values_Disabled,
                    ValueFieldName = "custom_field_4_value",
                    CustomFieldClassId = row.CustomField_4_ClassId,
                    CustomFieldFieldName = row.CustomField_4_FieldName
                };
                ClassificatorCustomField cf5 = new ClassificatorCustomField
                {
                    Number = 5,
                    Title = (row.CustomField_5_Name)?.Trim(),
                    Id = row.CustomField_5_Id,
                    Definition = row.CustomField_5_Definition,
                    ProfilingDistributionDisabled = row.CustomField_5_Profiling_Distribution_Disabled,
                    ProfilingValuesDisabled = row.CustomField_5_Profiling_Values_Disabled,
                    ValueFieldName = "custom_field_5_value",
                    CustomFieldClassId = row.CustomField_5_ClassId,
                    CustomFieldFieldName = row.CustomField_5_FieldName
                };

                // The order of these calls makes Fields run from slot 1 to slot 5.
                classificator.Fields.Add(cf1);
                classificator.Fields.Add(cf2);
                classificator.Fields.Add(cf3);
                classificator.Fields.Add(cf4);
                classificator.Fields.Add(cf5);
                classificators.Add(classificator);
            }
            return classificators;
        }



        #endregion
	}
}
