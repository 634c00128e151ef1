/*
 * Turns tab-separated clipboard text into data lineage process rows, checks them against each
 * other and against the data lineage rows pasted with them, and inserts them through the unit of
 * work. Validate clears old errors, turns blank text into nulls, and then checks each row. That
 * check can write errors into the row's PropertyErrors and can copy object name, type, schema or
 * process name from matching lineage rows into the row. Separate helpers reset ids and set or
 * clear ProcessorDatabaseName on every row.
 */
using Brivitro.App.Data.MetadataServer.Repositories;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.App.UserControls.InterfaceTables.Model.Interfaces;
using Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;
using Brivitro.Helpers.Extensions;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Brivitro.App.UserControls.InterfaceTables.Services
{
    public class InterfaceTablesPasteDataLineageProcessesService : InterfaceTablesPasteBaseService, IInterfaceTablesPasteDataLineageProcessesService
    {
        /// <summary>
        /// The column order here must match the assignment order in GetDataFromClipboard. When
        /// IsFirstRowATemplate reports that the first pasted row is this header, that row is
        /// dropped before parsing.
        /// </summary>
        public const string PASTE_TEMPLATE =
            "ProcessorObjectSchema\tProcessorObjectName\tProcessorObjectExternalId\tProcessorObjectType" +
            "\tProcessorProcessName\tProcessorProcessExternalId" +
            "\tDescription\tLanguage\tScript\tLinkedSourceId" +
            "\tDbmsCreated\tDbmsLastModified\tProcessOrder";

        public string GetTemplate()
        {
            return PASTE_TEMPLATE;
        }

        public List<ImportDataLineageProcessesModel> GetDataFromClipboard(string clipboardText)
        {
            List<ImportDataLineageProcessesModel> dataLineageRows = new List<ImportDataLineageProcessesModel>();
            // Null or empty input gives an empty list, never null.
            if (String.IsNullOrEmpty(clipboardText))
                return dataLineageRows;
            // Splitting only on '\n' leaves a trailing '\r' on CRLF rows; the column split below
            // also splits on '\r' to remove it.
            List<string> rows = clipboardText.Split('\n').ToList();
            if (IsFirstRowATemplate(PASTE_TEMPLATE, rows))
                rows.Remove(rows.FirstOrDefault());

            foreach (string row in rows)
            {
                // Because '\r' is a separator, "a\tb\r" becomes ["a", "b", ""], so a CRLF row gets
                // one extra empty column at its end.
                var columns = row.Split('\r', '\t');
                // Rows that are whitespace only, or whose columns IsEmptyLine treats as empty,
                // produce no model.
                if (!IsEmptyLine(columns) && !string.IsNullOrWhiteSpace(row))
                {
                    // i is pre-incremented once per property, so column k maps to the k-th
                    // property in template order. Missing trailing columns become null; for
                    // example, a 3-column row fills schema, name and object external id and leaves
                    // the other ten null. Name and type skip GetStringOrNull here. Description and
                    // Script are not shortened, and the limits of 850 and 1000 are written inline
                    // rather than as named constants.
                    int i = -1;
                    dataLineageRows.Add(new ImportDataLineageProcessesModel()
                    {
                        ProcessorObjectSchema = ++i < columns.Length ? ShortenedString(GetStringOrNull(columns[i]), MAX_COLUMN_SIZE_500) : null,

                        ProcessorObjectName = ++i < columns.Length ? ShortenedString(columns[i], MAX_COLUMN_SIZE_500) : null,

                        ProcessorObjectExternalId = ++i < columns.Length ?
                            ShortenedString(GetStringOrNull(columns[i]), 850) : null,

                        ProcessorObjectType = ++i < columns.Length ?
                            ShortenedString(columns[i], MAX_COLUMN_SIZE_100) : null,

                        ProcessorProcessName = ++i < columns.Length ?
                            ShortenedString(GetStringOrNull(columns[i]), MAX_COLUMN_SIZE_500) : null,

                        ProcessorProcessExternalId = ++i < columns.Length ?
                            ShortenedString(GetStringOrNull(columns[i]), 1000) : null,

                        Description = ++i < columns.Length ? GetStringOrNull(columns[i]) : null,

                        Language = ++i < columns.Length ? ShortenedString(GetStringOrNull(columns[i]), MAX_COLUMN_SIZE_100) : null,

                        Script = ++i < columns.Length ? GetStringOrNull(columns[i]) : null,

                        LinkedSourceId = ++i < columns.Length ? GetIntValueOrNull(columns[i]) : null,

                        DbmsCreated = ++i < columns.Length ? GetDateTimeValueOrNull(columns[i]) : null,

                        DbmsLastModified = ++i < columns.Length ? GetDateTimeValueOrNull(columns[i]) : null,

                        ProcessOrder = ++i < columns.Length ? GetIntValueOrNull(columns[i]) : null,
                    });
                }
            }
            return dataLineageRows;
        }

        /// <summary>
        /// Each row is inserted in turn. The first exception stops the loop and returns false, so
        /// later rows are not inserted. A null list also ends up here, because the foreach throws
        /// inside the try, while an empty list returns true.
        /// </summary>
        public bool Save(List<ImportDataLineageProcessesModel> data)
        {
            try
            {
                foreach (var item in data)
                {
                    StaticData.UnitOfWork.InterfaceTablesImportDataLineageProcesses
                        .Insert(item);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The &amp;= keeps validating after a failure, so every row gets all its errors in one
        /// pass. The result is true only if every check on every row passed.
        /// </summary>
        public bool Validate(BindingList<ImportDataLineageProcessesModel> data, List<ImportDataLineageModel> dataLineage)
        {
            bool isValid = true;

            // Lineage rows are normalized first because every later match uses ==, so an empty
            // string and a null would otherwise never be equal.
            InterfaceTablesPasteDataLineageService.ConvertEmptyStringsToNulls(dataLineage);
            // Errors from an earlier run are dropped so a row that is now correct does not keep
            // showing a stale error.
            ClearErrorsBeforeValidation(data);

            foreach (var item in data)
            {
                ConvertEmptyStringsToNulls(item);

                isValid &= ValidateProcessorObject(item, data, dataLineage);
                isValid &= ValidateLinkedSourceExists(item);
            }

            return isValid;
        }

        /// <summary>
        /// A null list is ignored.
        /// </summary>
        public static void ConvertEmptyStringsToNulls(List<ImportDataLineageProcessesModel> models)
        {
            models?.ForEach(x => ConvertEmptyStringsToNulls(x));
        }

        public void ClearErrorsBeforeValidation(BindingList<ImportDataLineageProcessesModel> data)
        {
            // Each row gets a new empty list instead of having its existing list cleared.
            data.ForEach(x => x.PropertyErrors = new List<PropertyError>());
        }

        /// <summary>
        /// Only these seven text fields are normalized; ProcessorObjectName and ProcessorObjectType
        /// keep whatever text they hold.
        /// </summary>
        private static void ConvertEmptyStringsToNulls(ImportDataLineageProcessesModel model)
        {
            model.ProcessorObjectSchema = GetStringOrNull(model.ProcessorObjectSchema);
            model.ProcessorObjectExternalId = GetStringOrNull(model.ProcessorObjectExternalId);
            model.ProcessorProcessName = GetStringOrNull(model.ProcessorProcessName);
            model.ProcessorProcessExternalId = GetStringOrNull(model.ProcessorProcessExternalId);
            model.Description = GetStringOrNull(model.Description);
            model.Language = GetStringOrNull(model.Language);
            model.Script = GetStringOrNull(model.Script);
        }

        /// <summary>
        /// A row is identified either by its process external id or, when that is blank, by its
        /// processor object and process name. Each path checks that the row is unique within the
        /// pasted rows and that a matching lineage row exists. The first failure sets an error and
        /// returns false.
        /// </summary>
        private static bool ValidateProcessorObject(ImportDataLineageProcessesModel dataObject, BindingList<ImportDataLineageProcessesModel> data,
            List<ImportDataLineageModel> dataLineage)
        {
            bool isValid = true;

            IPropertyErrors errors = dataObject;
            string propertyName = nameof(ImportDataLineageProcessesModel.ProcessorProcessName);
            string otherPropertyName = nameof(ImportDataLineageProcessesModel.ProcessorProcessExternalId);

            // When both identifiers are blank, the same message goes on both fields so both cells
            // show it, and no further checks run.
            if (string.IsNullOrWhiteSpace(dataObject.ProcessorProcessExternalId)
                && string.IsNullOrWhiteSpace(dataObject.ProcessorProcessName))
            {
                var errorText = propertyName + " and " + otherPropertyName + " cannot be empty. Fill at least one";
                errors?.SetError(propertyName, errorText, ErrorType.Critical);
                errors?.SetError(otherPropertyName, errorText, ErrorType.Critical);
                isValid = false;
                return isValid;
            }

            bool isDataLineageExists = true;
            string errorProcessPropertyName = string.Empty;

            // Without a process external id, the process is identified by object and process name,
            // and an object type is required for that.
            if (string.IsNullOrWhiteSpace(dataObject.ProcessorProcessExternalId))
            {
                if (!ValidateProccesorObjectType(dataObject))
                {
                    isValid = false;
                    return isValid;
                }

                errorProcessPropertyName = propertyName;

                // This predicate is the same one used in IsAnyCorespondingDataLineageRow. The
                // count includes the row itself, hence the test > 1. For example, two rows with
                // object external id "X", type "Table" and process name "Load" give a count of 2
                // and fail.
                var sameProcessesInLineage = data.Count(obj => string.IsNullOrWhiteSpace(dataObject.ProcessorObjectExternalId)
                    ? string.IsNullOrWhiteSpace(obj.ProcessorObjectExternalId) &&
                        obj.ProcessorObjectName == dataObject.ProcessorObjectName
                        && obj.ProcessorObjectType == dataObject.ProcessorObjectType
                        && obj.ProcessorObjectSchema == dataObject.ProcessorObjectSchema
                        && obj.ProcessorProcessName == dataObject.ProcessorProcessName
                    : obj.ProcessorObjectExternalId == dataObject.ProcessorObjectExternalId
                    && obj.ProcessorObjectType == dataObject.ProcessorObjectType
                    && obj.ProcessorProcessName == dataObject.ProcessorProcessName);
                if (sameProcessesInLineage > 1)
                {
                    errors?.SetError(propertyName, propertyName + " is not unique", ErrorType.Critical);
                    isValid = false;
                    return isValid;
                }

                // The row is valid only if some lineage row carries the same processor object and
                // process name.
                isDataLineageExists = IsAnyCorespondingDataLineageRow(dataObject, dataLineage);
            }
            else
            {
                // With an external id, uniqueness is checked by that id alone, whatever the object
                // fields hold.
                errorProcessPropertyName = otherPropertyName;

                var sameProcessExternalIdsInData = data.Count(obj =>
                    obj.ProcessorProcessExternalId == dataObject.ProcessorProcessExternalId);
                if (sameProcessExternalIdsInData > 1)
                {
                    errors?.SetError(otherPropertyName, otherPropertyName + " is not unique", ErrorType.Critical);
                    isValid = false;
                    return isValid;
                }

                // When lineage has rows with this process external id, name and type are checked
                // and filled from those rows, and schema and process name are copied when lineage
                // defines exactly one value for them. Otherwise the row falls back to matching by
                // object identity.
                isDataLineageExists = dataLineage.Any(obj => obj.ProcessorProcessExternalId == dataObject.ProcessorProcessExternalId);
                if (isDataLineageExists)
                {
                    // Name and type are required: each must come from this row or from the
                    // lineage, and the two must agree.
                    isValid &= ValidateProcessorProperties(
                        dataObject,
                        dataLineage,
                        errors,
                        obj => obj.ProcessorObjectName,
                        (obj, value) => obj.ProcessorObjectName = value,
                        obj => obj.ProcessorObjectName,
                        nameof(ImportDataLineageProcessesModel.ProcessorObjectName),
                        obj => obj.ProcessorProcessExternalId,
                        obj => obj.ProcessorProcessExternalId);

                    isValid &= ValidateProcessorProperties(
                        dataObject,
                        dataLineage,
                        errors,
                        obj => obj.ProcessorObjectType,
                        (obj, value) => obj.ProcessorObjectType = value,
                        obj => obj.ProcessorObjectType,
                        nameof(ImportDataLineageProcessesModel.ProcessorObjectType),
                        obj => obj.ProcessorProcessExternalId,
                        obj => obj.ProcessorProcessExternalId);

                    // Schema and process name are optional: an absent lineage value is not an
                    // error.
                    isValid &= CopyOptionalProcessProperties(
                        dataObject,
                        dataLineage,
                        errors,
                        (obj, value) => obj.ProcessorObjectSchema = value,
                        obj => obj.ProcessorObjectSchema,
                        nameof(ImportDataLineageProcessesModel.ProcessorObjectSchema),
                        obj => obj.ProcessorProcessExternalId,
                        obj => obj.ProcessorProcessExternalId);

                    isValid &= CopyOptionalProcessProperties(
                        dataObject,
                        dataLineage,
                        errors,
                        (obj, value) => obj.ProcessorProcessName = value,
                        obj => obj.ProcessorProcessName,
                        nameof(ImportDataLineageProcessesModel.ProcessorProcessName),
                        obj => obj.ProcessorProcessExternalId,
                        obj => obj.ProcessorProcessExternalId);
                }
                else
                    isDataLineageExists = IsAnyCorespondingDataLineageRow(dataObject, dataLineage);
            }

            // The error is set on whichever field identified the process: ProcessorProcessName or
            // ProcessorProcessExternalId.
            if (!isDataLineageExists)
            {
                errors?.SetError(errorProcessPropertyName, "Processor object or process does not exist in Data lineage", ErrorType.Critical);
                isValid = false;
                return isValid;
            }

            return isValid;
        }

        private static bool IsAnyCorespondingDataLineageRow(ImportDataLineageProcessesModel dataObject,
            List<ImportDataLineageModel> dataLineage)
        {
            // A row with an object external id matches on that id, type and process name. A row
            // without one matches only lineage rows that also lack it and have the same name,
            // type, schema and process name.
            return dataLineage.Any(obj => string.IsNullOrWhiteSpace(dataObject.ProcessorObjectExternalId)
                    ? string.IsNullOrWhiteSpace(obj.ProcessorObjectExternalId) &&
                    obj.ProcessorObjectName == dataObject.ProcessorObjectName
                    && obj.ProcessorObjectType == dataObject.ProcessorObjectType
                    && obj.ProcessorObjectSchema == dataObject.ProcessorObjectSchema
                    && obj.ProcessorProcessName == dataObject.ProcessorProcessName
                    : obj.ProcessorObjectExternalId == dataObject.ProcessorObjectExternalId
                    && obj.ProcessorObjectType == dataObject.ProcessorObjectType
                    && obj.ProcessorProcessName == dataObject.ProcessorProcessName);
        }

        /// <summary>
        /// Clear ImportDataLineageProcessId (as we will create new processes)
        /// and set ProcessorDatabaseName to the name of the database where model will be imported.
        /// </summary>
        public void PrepareDataForSave(BindingList<ImportDataLineageProcessesModel> data, string databaseName)
        {
            // A null list is ignored.
            if (data != null)
                data.ForEach(x =>
                {
                    x.ImportDataLineageProcessId = 0;
                    x.ProcessorDatabaseName = databaseName;
                });
        }

        /// <summary>
        /// Clear ProcessorDatabaseName (because we use different field to remember database in this e.g. LinkedSourceId)
        /// </summary>
        public void ClearDatabaseGuid(BindingList<ImportDataLineageProcessesModel> data)
        {
            // A null list is ignored.
            if (data != null)
                data.ForEach(x =>
                    x.ProcessorDatabaseName = null);
        }

        private static bool ValidateProccesorObjectType(ImportDataLineageProcessesModel dataObject)
        {
            bool isValid = true;

            IPropertyErrors errors = dataObject;
            string propertyName = nameof(ImportDataLineageProcessesModel.ProcessorObjectType);

            // Only blank versus non-blank is checked; any text counts as a type.
            if (string.IsNullOrWhiteSpace(dataObject.ProcessorObjectType))
            {
                errors?.SetError(propertyName, propertyName + " cannot be empty", ErrorType.Critical);
                isValid = false;
            }

            return isValid;
        }

        private static bool ValidateLinkedSourceExists(ImportDataLineageProcessesModel dataObject)
        {
            bool isValid = true;

            IPropertyErrors errors = dataObject;
            string propertyName = nameof(ImportDataLineageProcessesModel.LinkedSourceId);

            // A null or non-positive LinkedSourceId passes without a database lookup. For example,
            // 0 is accepted, while 7 is accepted only if LinkedSources.Exists(7) is true.
            if (dataObject?.LinkedSourceId != null && dataObject.LinkedSourceId > 0
                && !StaticData.UnitOfWork.LinkedSources.Exists(dataObject.LinkedSourceId.Value))
            {
                errors?.SetError(propertyName, propertyName + " does not exist in [linked_sources]", ErrorType.Critical);
                isValid = false;
            }

            return isValid;
        }

        private static bool ValidateProcessorProperties(
            ImportDataLineageProcessesModel dataObject,
            List<ImportDataLineageModel> dataLineage,
            IPropertyErrors propertyErrorObject,
            Func<ImportDataLineageProcessesModel, string> propertySelector,
            Action<ImportDataLineageProcessesModel, string> propertySetter,
            Func<ImportDataLineageModel, string> lineagepropertySelector, string propertyName,
            Func<ImportDataLineageProcessesModel, string> externalIdSelector,
            Func<ImportDataLineageModel, string> lineageExternalIdSelector)
        {
            bool isValid = true;

            // This collects the chosen property from every lineage row whose external id equals
            // the row's, blank values included.
            var correspondingProcesses = dataLineage.Where(obj => lineageExternalIdSelector(obj) == externalIdSelector(dataObject))
                .Select(obj => lineagepropertySelector(obj)).ToList();
            // Blanks are excluded before Distinct, so the values "A", "A" and "" give a count of
            // 1. String comparison is ordinal and case-sensitive, so "a" and "A" count as 2.
            int correspondingProcessesWithValuesCount = correspondingProcesses.Where(obj => !string.IsNullOrWhiteSpace(obj)).Distinct().Count();
            // The check fails when lineage holds conflicting values, or holds one value that
            // differs from a non-blank value in the row. With lineage "A" and row "B" it fails;
            // with row blank or "A" it passes and falls through to the copy branch.
            if (correspondingProcessesWithValuesCount > 1 || (correspondingProcessesWithValuesCount == 1
                && !string.IsNullOrWhiteSpace(propertySelector(dataObject))
                && correspondingProcesses.First(obj => !string.IsNullOrWhiteSpace(obj)) != propertySelector(dataObject)))
            {
                propertyErrorObject?.SetError(propertyName, propertyName + " is ambiguously defined in Data Lineage. Check if external id and other process properties are consistent", ErrorType.Critical);
                isValid = false;
            }
            else if (correspondingProcessesWithValuesCount == 0 && string.IsNullOrWhiteSpace(propertySelector(dataObject)))
            {
                propertyErrorObject?.SetError(propertyName, propertyName + " must be defined at least in one of: Data Lineage or Lineage Processes", ErrorType.Critical);
                isValid = false;
            }
            else
            {
                // Takes the first non-blank matching lineage value; a null is never copied over
                // what the row already has.
                var valueToCopy = correspondingProcesses.FirstOrDefault(obj => !string.IsNullOrWhiteSpace(obj));
                if (valueToCopy != null)
                    propertySetter(dataObject, valueToCopy);
            }

            return isValid;
        }

        /// <summary>
        /// Copy value from data object in lineage in case it is defined in lineage row.
        /// </summary>
        private static bool CopyOptionalProcessProperties(
            ImportDataLineageProcessesModel dataObject,
            List<ImportDataLineageModel> dataLineage,
            IPropertyErrors propertyErrorObject,
            Action<ImportDataLineageProcessesModel, string> propertySetter,
            Func<ImportDataLineageModel, string> lineagepropertySelector, string propertyName,
            Func<ImportDataLineageProcessesModel, string> externalIdSelector,
            Func<ImportDataLineageModel, string> lineageExternalIdSelector)
        {
            // Unlike ValidateProcessorProperties, this never requires a value and never compares
            // it with the row's own value.
            bool isValid = true;

            var correspondingProcesses = dataLineage.Where(obj => lineageExternalIdSelector(obj) == externalIdSelector(dataObject))
                .Select(obj => lineagepropertySelector(obj)).ToList();
            int correspondingProcessesWithValuesCount = correspondingProcesses.Where(obj => !string.IsNullOrWhiteSpace(obj)).Distinct().Count();
            // Only conflicting non-blank lineage values, such as "dbo" and "sales", count as an
            // error.
            if (correspondingProcessesWithValuesCount > 1)
            {
                propertyErrorObject?.SetError(propertyName, propertyName + " is ambiguously defined in Data Lineage. Check if external id and other process properties are consistent", ErrorType.Critical);
                isValid = false;
            }
            else if (correspondingProcessesWithValuesCount == 1)
            {
                // A single lineage value overwrites the row's value even if they differ. For
                // example, row schema "dbo" with lineage "sales" becomes "sales". With no lineage
                // value, the row keeps its own value.
                var valueToCopy = correspondingProcesses.FirstOrDefault(obj => !string.IsNullOrWhiteSpace(obj));
                if (valueToCopy != null)
                    propertySetter(dataObject, valueToCopy);
            }

            return isValid;
        }
    }
}
