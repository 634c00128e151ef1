/*
 * Turns pasted tab-separated text into report import rows, checks them, and inserts them through
 * the shared StaticData.UnitOfWork. GetDataFromClipboard builds one model per non-blank line,
 * dropping a leading template header. Validate then resets each row's errors, blanks empty
 * optional strings to null and attaches a Critical error to each field that fails a check.
 * PrepareDataForSave stamps the ids and database name before Save inserts the rows one by one,
 * while ClearDatabaseGuid removes the stamped name again.
 */
using Brivitro.App.Classes;
using Brivitro.App.Data;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.App.UserControls.InterfaceTables.Model.Interfaces;
using Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SharedObjectTypeEnum = Brivitro.Shared.Enums.SharedObjectTypeEnum;
using SharedObjectSubtypeEnum = Brivitro.Shared.Enums.SharedObjectSubtypeEnum;

namespace Brivitro.App.UserControls.InterfaceTables.Services
{
    public class InterfaceTablesPasteReportsService : InterfaceTablesPasteBaseService, IInterfaceTablesPasteReportsService
    {
        #region Constants
        /// <summary>
        /// The column order here is the order GetDataFromClipboard reads cells in, so moving a name
        /// without moving its assignment shifts every later value into the wrong property; custom
        /// field columns come after the fourteen listed here.
        /// </summary>
        public const string PASTE_TEMPLATE = "ExternalId\tFolderExternalId\tReportSchema\tReportName\tUrl\tEmbedUrl" +
            "\tObjectType\tObjectSubtype\tDescription\tDefinition\tLocation\tLanguage\tDbmsCreated\tDbmsLastModified";
        #endregion

        #region Public Methods
        /// <summary>
        /// Stops at the first exception and reports false instead of throwing; whatever the earlier
        /// Insert calls did is not undone here.
        /// </summary>
        public bool Save(List<ImportReportsModel> data)
        {
            try
            {
                foreach (ImportReportsModel item in data)
                {
                    StaticData.UnitOfWork.InterfaceTablesImportReports.Insert(item);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resets every row's ImportReportId to 0 and stamps the given database name; a null list
        /// is ignored.
        /// </summary>
        public void PrepareDataForSave(BindingList<ImportReportsModel> data, string databaseName)
        {
            if (data != null)
            {
                data.ForEach(x =>
                {
                    x.ImportReportId = 0;
                    x.DatabaseName = databaseName;
                });
            }
        }

        /// <summary>
        /// Undoes the name stamped by PrepareDataForSave by setting DatabaseName back to null; a
        /// null list is ignored.
        /// </summary>
        public void ClearDatabaseGuid(BindingList<ImportReportsModel> data)
        {
            if (data != null)
            {
                data.ForEach(x =>
                {
                    x.DatabaseName = null;
                });
            }
        }

        /// <summary>
        /// The fixed header is handed to the base class, which builds the full template from it
        /// together with the custom field columns.
        /// </summary>
        public string GetTemplate()
        {
            return GetTemplateWithCustomFields(PASTE_TEMPLATE);
        }

        /// <summary>
        /// Errors are cleared first so that messages from an earlier run do not linger on rows that
        /// are now valid.
        /// </summary>
        public bool Validate(BindingList<ImportReportsModel> data)
        {
            bool isValid = true;
            ClearErrorsBeforeValidation(data);
            foreach (var dataObject in data)
            {
                ConvertEmptyStringsToNulls(dataObject);
                // The &= form, unlike &&, still runs every later check after a failure, so one
                // pass attaches every problem on a row instead of only the first.
                isValid &= ValidateReportName(dataObject);
                isValid &= ValidateObjectType(dataObject);
                isValid &= ValidateObjectSubtype(dataObject);
                isValid &= ValidateObjectUniqueness(dataObject, data);
            }

            return isValid;
        }

        public List<ImportReportsModel> GetDataFromClipboard(string clipboardText)
        {
            List<ImportReportsModel> models = new();
            // Null or empty input gives an empty list rather than an exception.
            if (string.IsNullOrEmpty(clipboardText))
                return models;
            // Splitting on '\n' alone leaves a trailing '\r' on rows copied with Windows line
            // endings; the split on '\r' and '\t' below turns it into an extra empty last cell,
            // e.g. "A\tB\r" becomes ["A", "B", ""].
            List<string> rows = clipboardText.Split('\n').ToList();
            // A pasted header row that the base check matches against PASTE_TEMPLATE is dropped so
            // it does not become a data row.
            if (IsFirstRowATemplate(PASTE_TEMPLATE, rows))
            {
                rows.Remove(
                    rows.FirstOrDefault());
            }
            foreach (string row in rows)
            {
                var columns = row.Split('\r', '\t');
                // Lines the base check finds empty, and whitespace-only lines, produce no model.
                if (IsEmptyLine(columns) || string.IsNullOrWhiteSpace(row))
                {
                    continue;
                }
                // Starting at -1 lets each ++columnNr in the initializer yield the next index, 0
                // to 13, in written order. Cells past the end of a short row become null: a
                // four-cell row fills ExternalId to ReportName only. Because the increment runs
                // even when the cell is missing, columnNr always ends at 13.
                int columnNr = -1;
                // ReportName and ObjectType skip GetStringOrNull, so they can stay as empty
                // strings; their validators treat empty and whitespace the same as null.
                ImportReportsModel model = new ImportReportsModel()
                {
                    ExternalId = ++columnNr < columns.Length ? ShortenedString(GetStringOrNull(columns[columnNr]), 850) : null,
                    FolderExternalId = ++columnNr < columns.Length ? ShortenedString(GetStringOrNull(columns[columnNr]), 850) : null,
                    ReportSchema = ++columnNr < columns.Length ? ShortenedString(GetStringOrNull(columns[columnNr]), MAX_COLUMN_SIZE_500) : null,
                    ReportName = ++columnNr < columns.Length ? ShortenedString(columns[columnNr], MAX_COLUMN_SIZE_500) : null,
                    Url = ++columnNr < columns.Length ? ShortenedString(GetStringOrNull(columns[columnNr]), 2000) : null,
                    EmbedUrl = ++columnNr < columns.Length ? ShortenedString(GetStringOrNull(columns[columnNr]), 2000) : null,
                    ObjectType = ++columnNr < columns.Length ? ShortenedString(columns[columnNr], MAX_COLUMN_SIZE_100) : null,
                    ObjectSubtype = ++columnNr < columns.Length ? ShortenedString(GetStringOrNull(columns[columnNr]), MAX_COLUMN_SIZE_100) : null,
                    Description = ++columnNr < columns.Length ? GetStringOrNull(columns[columnNr]) : null,
                    Definition = ++columnNr < columns.Length ? GetStringOrNull(columns[columnNr]) : null,
                    Location = ++columnNr < columns.Length ? GetStringOrNull(columns[columnNr]) : null,
                    Language = ++columnNr < columns.Length ? ShortenedString(GetStringOrNull(columns[columnNr]), MAX_COLUMN_SIZE_100) : null,
                    DbmsCreated = ++columnNr >= columns.Length ? null : GetDateTimeValueOrNull(columns[columnNr]),
                    DbmsLastModified = ++columnNr >= columns.Length ? null : GetDateTimeValueOrNull(columns[columnNr])
                };
                // Given index 13, the last fixed column, so custom field values are read from the
                // cells after the standard fourteen.
                ReadCustomFieldsDataFromClipboardData(model, columns, columnNr);
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// Converts empty strings to nulls.
        /// </summary>
        /// <param name="models">List of report models</param>
        public static void ConvertEmptyStringsToNulls(List<ImportReportsModel> models)
        {
            models?.ForEach(x =>
            {
                ConvertEmptyStringsToNulls(x);
            });
        }

        /// <summary>
        /// Each row gets a new, empty error list, so errors from an earlier run are not carried
        /// into the next validation.
        /// </summary>
        public void ClearErrorsBeforeValidation(BindingList<ImportReportsModel> data)
        {
            data.ForEach(x =>
            {
                x.PropertyErrors = new List<PropertyError>();
            });
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// ReportName and ObjectType are left as they are; ObjectType keeps its text so its
        /// uppercase and known-type checks see exactly what was pasted.
        /// </summary>
        private static void ConvertEmptyStringsToNulls(ImportReportsModel model)
        {
            model.ExternalId = GetStringOrNull(model.ExternalId);
            model.FolderExternalId = GetStringOrNull(model.FolderExternalId);
            model.ReportSchema = GetStringOrNull(model.ReportSchema);
            model.Url = GetStringOrNull(model.Url);
            model.EmbedUrl = GetStringOrNull(model.EmbedUrl);
            model.ObjectSubtype = GetStringOrNull(model.ObjectSubtype);
            model.Description = GetStringOrNull(model.Description);
            model.Definition = GetStringOrNull(model.Definition);
            model.Location = GetStringOrNull(model.Location);
            model.Language = GetStringOrNull(model.Language);
        }

        /// <summary>
        /// A null, empty or whitespace-only ReportName fails with a Critical error on that field.
        /// </summary>
        private static bool ValidateReportName(ImportReportsModel dataObject)
        {
            bool isValid = true;
            IPropertyErrors propertyErrors = dataObject as IPropertyErrors;
            string propertyName = nameof(dataObject.ReportName);
            if (string.IsNullOrWhiteSpace(dataObject.ReportName))
            {
                propertyErrors?.SetError(propertyName, propertyName + " cannot be empty", ErrorType.Critical);
                isValid = false;
                return isValid;
            }
            return isValid;
        }

        /// <summary>
        /// The count includes the row itself, so a value greater than 1 means a duplicate, and
        /// every row in the duplicate group is flagged. Rows with a non-blank ExternalId are
        /// matched by ExternalId alone, e.g. two rows with "R1" both get an ExternalId error. Rows
        /// with a blank ExternalId are matched by schema, name and type among other blank-id rows
        /// only, and the error goes on ReportName. All comparisons use string ==, so they are
        /// case-sensitive.
        /// </summary>
        private static bool ValidateObjectUniqueness(ImportReportsModel dataObject, BindingList<ImportReportsModel> data)
        {
            bool isValid = true;
            IPropertyErrors propertyErrors = dataObject as IPropertyErrors;
            string propertyName = string.Empty;
            int dataObjectsCount = 0;
            if (string.IsNullOrWhiteSpace(dataObject.ExternalId))
            {
                dataObjectsCount = data.Count(x => x.ReportSchema == dataObject.ReportSchema 
                    && x.ReportName == dataObject.ReportName
                    && x.ObjectType == dataObject.ObjectType
                    && string.IsNullOrWhiteSpace(x.ExternalId));
                propertyName = nameof(dataObject.ReportName);
            }
            else
            {
                dataObjectsCount = data.Count(x => x.ExternalId == dataObject.ExternalId);
                propertyName = nameof(dataObject.ExternalId);
            }
            if (dataObjectsCount > 1)
            {
                propertyErrors?.SetError(propertyName, "Duplicated object", ErrorType.Critical);
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, so at most one error is set on
        /// ObjectType: not blank, already uppercase, parseable to a known type, report-like, and
        /// listed among the types kept in the reports table.
        /// </summary>
        private static bool ValidateObjectType(ImportReportsModel dataObject)
        {
            bool isValid = true;
            IPropertyErrors propertyErrors = dataObject as IPropertyErrors;
            string propertyName = nameof(dataObject.ObjectType);
            if (string.IsNullOrWhiteSpace(dataObject.ObjectType))
            {
                propertyErrors?.SetError(propertyName, propertyName + " cannot be empty", ErrorType.Critical);
                isValid = false;
                return isValid;
            }
            if (dataObject.ObjectType != dataObject.ObjectType.ToUpper())
            {
                propertyErrors?.SetError(propertyName, "Object type must be in uppercase", ErrorType.Critical);
                isValid = false;
                return isValid;
            }
            SharedObjectTypeEnum.ObjectType? objectTypeFromString 
                = SharedObjectTypeEnum.StringToType(dataObject.ObjectType);
            if (objectTypeFromString == null 
                || !SharedObjectTypeEnum.IsReportLikeObject(objectTypeFromString)
                || !SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable().Contains(dataObject.ObjectType)
                )
            {
                propertyErrors?.SetError(propertyName, "The '" + dataObject.ObjectType + "' is not a proper object type value", ErrorType.Critical);
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// A blank or non-uppercase subtype is rejected first, so at most one error is set on
        /// ObjectSubtype.
        /// </summary>
        private static bool ValidateObjectSubtype(ImportReportsModel dataObject)
        {
            bool isValid = true;
            IPropertyErrors propertyErrors = dataObject as IPropertyErrors;
            string propertyName = nameof(dataObject.ObjectSubtype);
            if (string.IsNullOrWhiteSpace(dataObject.ObjectSubtype))
            {
                propertyErrors?.SetError(propertyName, propertyName + " cannot be empty", ErrorType.Critical);
                isValid = false;
                return isValid;
            }
            if (dataObject.ObjectSubtype != dataObject.ObjectSubtype.ToUpper())
            {
                propertyErrors?.SetError(propertyName, "Object subtype must be in uppercase", ErrorType.Critical);
                isValid = false;
                return isValid;
            }
            // The subtype is parsed in the context of the row's type and converted back; only text
            // that converts back to exactly the same string is accepted. If the row's type is
            // itself invalid, the type check has already flagged the row, and the subtype may be
            // flagged too.
            SharedObjectTypeEnum.ObjectType? objectTypeCurrent 
                = SharedObjectTypeEnum.StringToType(dataObject.ObjectType);
            SharedObjectSubtypeEnum.ObjectSubtype? objectSubtypeFromString 
                = SharedObjectSubtypeEnum.StringToType(objectTypeCurrent, dataObject.ObjectSubtype);
            if (SharedObjectSubtypeEnum.TypeToString(objectTypeCurrent, objectSubtypeFromString) != dataObject.ObjectSubtype)
            {
                propertyErrors?.SetError(propertyName, $"The '{dataObject.ObjectSubtype}' is not a proper object subtype " +
                    $"value for the '{dataObject.ObjectType}' type", ErrorType.Critical);
                isValid = false;
            }
            return isValid;
        }
        #endregion
    }
}
