/*
 * Turns tab-separated clipboard text into trigger import rows, validates them against the pasted
 * table rows, and inserts them through the unit of work. A typical flow is GetDataFromClipboard,
 * then Validate, which clears old errors and records new ones on each row, then PrepareDataForSave
 * and Save. Parsing limits and the template check come from InterfaceTablesPasteBaseService.
 */
using Brivitro.App.UserControls.InterfaceTables.Helpers;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Brivitro.App.UserControls.InterfaceTables.Services
{
    public class InterfaceTablesPasteTriggersService : InterfaceTablesPasteBaseService, Interfaces.IInterfaceTablesPasteTriggersService
    {
        /// <summary>
        /// Column order here matches the order in which GetDataFromClipboard reads fields, so a
        /// pasted header equal to this line is dropped.
        /// </summary>
        public const string PASTE_TEMPLATE =
            "TableSchema\tTableName\tTableObjectType\tTriggerName\tTriggerType\tDefinition\tBefore\tAfter\tInsteadOf\tOnInsert\tOnUpdate\tOnDelete \tDisabled\tDescription";

        public bool Save(List<ImportTriggersModel> data)
        {
            // An empty list returns true; a null list throws inside the try, so it also ends as
            // false.
            bool result = true;
            try
            {
                foreach (var importTriggersModel in data)
                {
                    // Any exception stops the loop and makes the method return false; this method
                    // does not undo rows inserted before the failing one.
                    StaticData.UnitOfWork.InterfaceTablesImportTriggers.Insert(importTriggersModel);
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        public void PrepareDataForSave(BindingList<ImportTriggersModel> data, string databaseName)
        {
            if (data != null)
                data.ForEach(DoAction);

            void DoAction(ImportTriggersModel x)
            {
                // Resets the id to 0 on every row and stamps the target database name; a null list
                // is a no-op.
                x.ImportTriggerId = 0;
                x.DatabaseName = databaseName;
            }
        }

        public void ClearDatabaseGuid(BindingList<ImportTriggersModel> data)
        {
            if (data != null)
                data.ForEach(DoAction);

            void DoAction(ImportTriggersModel x)
            {
                // Clears only DatabaseName on each row; a null list is ignored.
                x.DatabaseName = null;
            }
        }

        public string GetTemplate()
        {
            return GetTemplateWithCustomFields(PASTE_TEMPLATE);
        }

        public List<ImportTriggersModel> GetDataFromClipboard(string clipboardText)
        {
            List<ImportTriggersModel> importTriggersModels = new List<ImportTriggersModel>();
            if (String.IsNullOrEmpty(clipboardText))
            {
                return importTriggersModels;
            }

            List<string> pasteTableList = clipboardText.Split('\n').ToList();
            // Only the first row is tested; a matching header is removed, and any later rows
            // identical to it are kept.
            if (IsFirstRowATemplate(PASTE_TEMPLATE, pasteTableList))
            {
                pasteTableList.Remove(pasteTableList.FirstOrDefault());
            }

            foreach (string clRow in pasteTableList)
            {
                // Splitting on both '\r' and '\t' turns a trailing CR from CRLF text into one
                // extra empty final field, so "dbo\tT1\tTABLE\r" yields four fields.
                string[] splitClRow = clRow.Split('\r', '\t');

                if (IsEmptyLine(splitClRow) || string.IsNullOrWhiteSpace(clRow))
                    continue;

                // i starts at -1, so each ++i steps to the next column; object initializers run in
                // source order, so reordering these assignments changes the column mapping.
                var i = -1;

                var importTrigger = new ImportTriggersModel()
                {
                    TableSchema = (++i < splitClRow.Length) ? ShortenedString(GetStringOrNull(splitClRow[i]), MAX_COLUMN_SIZE_500) : null,
                    TableName = (++i < splitClRow.Length) ? ShortenedString(splitClRow[i], MAX_COLUMN_SIZE_500) : null,
                    TableObjectType = (++i < splitClRow.Length) ? ShortenedString(splitClRow[i], MAX_COLUMN_SIZE_100) : null,
                    TriggerName = (++i < splitClRow.Length) ? ShortenedString(splitClRow[i], MAX_COLUMN_SIZE_500) : null,
                    TriggerType = (++i < splitClRow.Length) ? ShortenedString(splitClRow[i], MAX_COLUMN_SIZE_100) : null,
                    Definition = (++i < splitClRow.Length) ? GetStringOrNull(splitClRow[i]) : null,
                    Before = (++i < splitClRow.Length) ? GetBoolValueOrDefault(splitClRow[i], false) : false,
                    After = (++i < splitClRow.Length) ? GetBoolValueOrDefault(splitClRow[i], false) : false,
                    InsteadOf = (++i < splitClRow.Length) ? GetBoolValueOrDefault(splitClRow[i], false) : false,
                    OnInsert = (++i < splitClRow.Length) ? GetBoolValueOrDefault(splitClRow[i], false) : false,
                    OnUpdate = (++i < splitClRow.Length) ? GetBoolValueOrDefault(splitClRow[i], false) : false,
                    OnDelete = (++i < splitClRow.Length) ? GetBoolValueOrDefault(splitClRow[i], false) : false,
                    Disabled = (++i < splitClRow.Length) ? GetBoolValueOrDefault(splitClRow[i], false) : false,
                    Description = (++i < splitClRow.Length) ? GetStringOrNull(splitClRow[i]) : null,
                };
                // At this point i is 13, the index of Description, so custom fields are read from
                // the columns after it.
                ReadCustomFieldsDataFromClipboardData(importTrigger, splitClRow, i);

                importTriggersModels.Add(importTrigger);
            }
            return importTriggersModels;
        }

        private static void ConvertEmptyStringsToNulls(ImportTriggersModel model)
        {
            // TableSchema is normalized here because ValidateObjectNameAndIfExists compares it
            // with ==, and the table rows go through their own normalization in Validate.
            model.TableSchema = InterfaceTablesPasteBaseService.GetStringOrNull(model.TableSchema);
            model.Definition = InterfaceTablesPasteBaseService.GetStringOrNull(model.Definition);
            model.Description = InterfaceTablesPasteBaseService.GetStringOrNull(model.Description);
        }

        /// <summary>
        /// Precondition: data must not be null, since the loop enumerates it.
        /// </summary>
        public bool Validate(BindingList<ImportTriggersModel> data, List<ImportTablesModel> importTablesModels)
        {
            bool result = true;
            InterfaceTablesPasteTablesService.ConvertEmptyStringsToNulls(importTablesModels);
            // Errors are cleared first because SetError appends, so validating twice would
            // otherwise duplicate messages.
            ClearErrorsBeforeValidation(data);
            foreach (var dataObject in data)
            {
                ConvertEmptyStringsToNulls(dataObject);
                // &= always evaluates its right side, so all three checks run for every row and
                // each row collects all of its errors.
                result &= ValidateTriggerType(dataObject);
                result &= ValidateObjectType(dataObject);
                result &= ValidateObjectNameAndIfExists(dataObject, importTablesModels);
            }
            return result;
        }

        public void ClearErrorsBeforeValidation(BindingList<ImportTriggersModel> data)
        {
            if (data != null)
                data.ForEach(DoAction);

            void DoAction(ImportTriggersModel x)
            {
                // A fresh list per row drops earlier messages and ensures PropertyErrors is not
                // null before SetError runs.
                x.PropertyErrors = new List<PropertyError>();
            }
        }

        private static bool ValidateObjectType(ImportTriggersModel dataObject)
        {
            Model.Interfaces.IPropertyErrors dataObjectWithErrors = dataObject;
            string propertyName = nameof(ImportTriggersModel.TableObjectType);
            if (string.IsNullOrWhiteSpace(dataObject.TableObjectType))
            {
                dataObjectWithErrors?.SetError(propertyName, propertyName + " cannot be empty");
                return false;
            }
            // Case check compares with ToUpper, so "table" fails while "TABLE" passes.
            if (dataObject.TableObjectType != dataObject.TableObjectType.ToUpper())
            {
                dataObjectWithErrors?.SetError(propertyName, $"Object type must be in uppercase");
                return false;
            }
            return true;
        }

        private static bool ValidateTriggerType(ImportTriggersModel dataObject)
        {
            Model.Interfaces.IPropertyErrors dataObjectWithErrors = dataObject;
            string propertyName = nameof(ImportTriggersModel.TriggerType);
            if (string.IsNullOrWhiteSpace(dataObject.TriggerType))
            {
                dataObjectWithErrors?.SetError(propertyName, propertyName + " cannot be empty");
                return false;
            }
            // Checks run in this order: empty, then uppercase, then membership; only the first
            // failure is recorded for this property.
            if (dataObject.TriggerType != dataObject.TriggerType.ToUpper())
            {
                dataObjectWithErrors?.SetError(propertyName, $"Trigger type must be in uppercase");
                return false;
            }
            // Allowed values are rebuilt on each call by mapping every TriggerSubtypes entry
            // through TypeToString and uppercasing it; the match below is exact and
            // case-sensitive.
            string[] triggerSubtypes = Shared.Enums.SharedObjectSubtypeEnum.TriggerSubtypes
                .Select(subtype =>
                    Shared.Enums.SharedObjectSubtypeEnum.TypeToString(Shared.Enums.SharedObjectTypeEnum.ObjectType.Trigger, subtype)
                    .ToUpperInvariant())
                .ToArray();
            if (!triggerSubtypes.Any(x => x == dataObject.TriggerType))
            {
                dataObjectWithErrors?.SetError(propertyName, $"The '{dataObject.TriggerType}' is not a proper trigger type");
                return false;
            }

            return true;
        }

        private static bool ValidateObjectNameAndIfExists(ImportTriggersModel dataObject, List<ImportTablesModel> tablesData)
        {
            Model.Interfaces.IPropertyErrors dataObjectWithErrors = dataObject;
            string triggerNameProperty = nameof(ImportTriggersModel.TriggerName);
            string tableNameProperty = nameof(ImportTriggersModel.TableName);
            if (string.IsNullOrWhiteSpace(dataObject.TriggerName))
            {
                dataObjectWithErrors?.SetError(triggerNameProperty, triggerNameProperty + " cannot be empty");
                return false;
            }

            if (string.IsNullOrWhiteSpace(dataObject.TableName))
            {
                dataObjectWithErrors?.SetError(tableNameProperty, tableNameProperty + " cannot be empty");
                return false;
            }

            // Requires a pasted table row whose schema, name and object type all equal the
            // trigger's, so "dbo"/"Orders"/"TABLE" does not match a row with object type "VIEW".
            if (!tablesData.Any(x =>
                    x.TableSchema == dataObject.TableSchema
                    && x.TableName == dataObject.TableName
                    && x.ObjectType == dataObject.TableObjectType
            ))
            {
                // The error is attached to TableName, not TriggerName.
                dataObjectWithErrors?.SetError(tableNameProperty, $"Trigger indicates not existing object");
                return false;
            }
            return true;
        }
    }
}
