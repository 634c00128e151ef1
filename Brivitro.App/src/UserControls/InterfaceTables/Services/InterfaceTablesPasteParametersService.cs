/*
 * Turns tab-separated clipboard text into parameter import rows, checks them against each other
 * and against already pasted procedure or report rows, and inserts them through the shared unit of
 * work. The constructor flag chooses between two column layouts; the reporting layout adds a
 * leading ObjectExternalId column and decides both the template header and how cells are mapped.
 * Validation clears each row's errors, turns blank strings into nulls, then runs every check on
 * every row, so all problems are recorded rather than only the first. PrepareDataForSave stamps
 * ids and the database name before Save inserts the rows.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.App.UserControls.InterfaceTables.Model.Interfaces;
using Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Brivitro.App.UserControls.InterfaceTables.Services
{
    public class InterfaceTablesPasteParametersService : InterfaceTablesPasteBaseService, IInterfaceTablesPasteParametersService
    {
        /// <summary>
        /// Header row in column order; the cell mapping in GetDataFromClipboard reads cells in
        /// exactly this sequence.
        /// </summary>
        public const string PASTE_TEMPLATE = "ObjectSchema\tObjectName\tObjectObjectType\tParameterName\tOrdinalPosition\tParameterMode\tDataType\tDataLength\tDescription";
        /// <summary>
        /// Same header with ObjectExternalId in front, used when the constructor flag is set.
        /// </summary>
        public const string PASTE_TEMPLATE_REPORTING = "ObjectExternalId\tObjectSchema\tObjectName\tObjectObjectType\tParameterName\tOrdinalPosition\tParameterMode\tDataType\tDataLength\tDescription";

        /// <summary>
        /// Fixed at construction; selects the template, the cell mapping and which ObjectExternalId
        /// handling applies.
        /// </summary>
        private readonly bool isForReportingImport;

        public InterfaceTablesPasteParametersService(bool isForReportingImport)
        {
            this.isForReportingImport = isForReportingImport;
        }

        /// <summary>
        /// Inserts each row after casting it to the entity type; an exception from any insert, or a
        /// null list, is caught and reported as false, while an empty list returns true.
        /// </summary>
        public bool Save(List<ImportParametersModel> data)
        {
            try
            {
                foreach (var model in data)
                {
                    StaticData.UnitOfWork.InterfaceTablesImportParameters.Insert((ImportParameters)model);

                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        
        public void PrepareDataForSave(BindingList<ImportParametersModel> data, string databaseName)
        {
            // A null list is ignored; every row gets ImportParameterId 0 and the given database
            // name.
            data?.ForEach(x =>
            {
                x.ImportParameterId = 0;
                x.DatabaseName = databaseName;
            });
        }

        public void ClearDatabaseGuid(BindingList<ImportParametersModel> data)
        {
            // A null list is ignored; otherwise every row's DatabaseName becomes null.
            data?.ForEach(x => x.DatabaseName = null);
        }

        public string GetTemplate()
        {
            // The chosen header is passed through the base helper GetTemplateWithCustomFields, so
            // the pasted header is compared against that result.
            return isForReportingImport
                ? GetTemplateWithCustomFields(PASTE_TEMPLATE_REPORTING)
                : GetTemplateWithCustomFields(PASTE_TEMPLATE);
        }

        public List<ImportParametersModel> GetDataFromClipboard(string clipboardText)
        {
            List<ImportParametersModel> result = new List<ImportParametersModel>();
            // Null or empty input yields an empty list, never null.
            if (string.IsNullOrEmpty(clipboardText))
                return result;

            // Splitting on '\n' alone leaves a trailing '\r' on Windows-style rows, which the
            // per-row split below removes.
            List<string> rows = clipboardText.Split('\n').ToList();
            if (IsFirstRowATemplate(GetTemplate(), rows))
            {
                // Only the first row is dropped, and only when it matches the template header.
                rows.Remove(rows.FirstOrDefault());
            }

            foreach (var row in rows)
            {
                // Splitting on '\r' as well as '\t' turns "a\tb\r" into "a", "b", "", so the
                // carriage return becomes an extra empty cell past the mapped columns.
                var rowData = row.Split('\r', '\t');
                if (IsEmptyLine(rowData) || string.IsNullOrWhiteSpace(row))
                    continue;
                // Member initializers run in written order and each pre-increments i, so cells are
                // read 0, 1, 2 and so on; without the reporting flag ObjectExternalId does not
                // increment, so ObjectSchema reads cell 0, and any field beyond the row's length
                // stays null.
                int i = -1;
                var model = new ImportParametersModel
                {
                    ObjectExternalId = isForReportingImport ? ((++i < rowData.Length) ? ShortenedString(GetStringOrNull(rowData[i]), 850) : null) : null,
                    ObjectSchema = (++i < rowData.Length) ? ShortenedString(GetStringOrNull(rowData[i]), MAX_COLUMN_SIZE_500) : null,
                    ObjectName = (++i < rowData.Length) ? ShortenedString(rowData[i], MAX_COLUMN_SIZE_500) : null,
                    ObjectObjectType = (++i < rowData.Length) ? ShortenedString(rowData[i], MAX_COLUMN_SIZE_100) : null,
                    ParameterName = (++i < rowData.Length) ? ShortenedString(rowData[i], MAX_COLUMN_SIZE_500) : null,
                    OrdinalPosition = (++i >= rowData.Length) ? null : GetIntValueOrNull(rowData[i]),
                    ParameterMode = (++i < rowData.Length) ? ShortenedString(rowData[i], 10) : null,
                    Datatype = (++i < rowData.Length) ? ShortenedString(GetStringOrNull(rowData[i]), 250) : null,
                    DataLength = (++i < rowData.Length) ? ShortenedString(GetStringOrNull(rowData[i]), 50) : null,
                    Description = (++i < rowData.Length) ? GetStringOrNull(rowData[i]) : null
                };
                // After the initializer i is 8 in the normal layout or 9 in the reporting layout,
                // even for short rows, so custom field reading starts after the fixed columns.
                ReadCustomFieldsDataFromClipboardData(model, rowData, i);
                result.Add(model);
            }

            return result;
        }

        /// <summary>
        /// Uses &amp;= rather than &amp;&amp;, so every check runs for every row and each row
        /// collects all of its errors even after one fails.
        /// </summary>
        public bool Validate(BindingList<ImportParametersModel> data, List<ImportProceduresModel> proceduresData)
        {
            bool isValid = true;
            // Procedure rows are normalized in place so a blank schema on both sides compares as
            // null equal to null.
            InterfaceTablesPasteProceduresService.ConvertEmptyStringsToNulls(proceduresData);

            ClearErrorsBeforeValidation(data);
            foreach (var dataObject in data)
            {
                ConvertEmptyStringsToNulls(dataObject);
                // The whole list is copied for each row, so the duplicate check sees all rows,
                // including the one being checked.
                isValid &= ValidateParameterName(dataObject, data.ToList());
                isValid &= ValidateObjectName(dataObject, proceduresData);
                isValid &= ValidateItemType(dataObject);
                isValid &= ValidateObjectObjectType(dataObject);
            }

            return isValid;
        }

        /// <summary>
        /// Same flow as Validate, but object existence is checked against pasted report rows
        /// instead of procedure rows.
        /// </summary>
        public bool ValidateReporting(BindingList<ImportParametersModel> data, List<ImportReportsModel> reportsData)
        {
            var isValid = true;
            InterfaceTablesPasteReportsService.ConvertEmptyStringsToNulls(reportsData);

            ClearErrorsBeforeValidation(data);
            foreach (var dataObject in data)
            {
                ConvertEmptyStringsToNulls(dataObject);
                isValid &= ValidateParameterName(dataObject, data.ToList());
                isValid &= ValidateObjectNameForReporting(dataObject, reportsData);
                isValid &= ValidateItemType(dataObject);
                isValid &= ValidateObjectObjectType(dataObject);
            }
            return isValid;
        }

        /// <summary>
        /// A blank name fails at once; otherwise the row is a duplicate when another row shares
        /// schema, name, object type and parameter name, compared case-sensitively.
        /// </summary>
        private static bool ValidateParameterName(ImportParametersModel dataObject, List<ImportParametersModel> data)
        {
            bool isValid = true;
            string propertyName = nameof(ImportParametersModel.ParameterName);
            if (string.IsNullOrWhiteSpace(dataObject.ParameterName))
            {
                ((IPropertyErrors)dataObject)?.SetError(propertyName, $"{propertyName} cannot be empty", ErrorType.Critical);
                isValid = false;
                return isValid;
            }

            // The count includes the row itself, so more than 1 means a real duplicate, and every
            // row in a duplicate group gets the error.
            if (data.Count(x => x.ObjectSchema == dataObject.ObjectSchema && x.ObjectName == dataObject.ObjectName && x.ObjectObjectType == dataObject.ObjectObjectType && x.ParameterName == dataObject.ParameterName) > 1)
            {
                ((IPropertyErrors)dataObject)?.SetError(propertyName, "Duplicated parameter", ErrorType.Critical);
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// A null list is ignored.
        /// </summary>
        public static void ConvertEmptyStringsToNulls(List<ImportParametersModel> models)
        {
            models?.ForEach(x => ConvertEmptyStringsToNulls(x));
        }

        /// <summary>
        /// Only these five fields are normalized; the other text fields are checked with
        /// IsNullOrWhiteSpace, so blanks there are still caught.
        /// </summary>
        private static void ConvertEmptyStringsToNulls(ImportParametersModel model)
        {
            model.ObjectExternalId = GetStringOrNull(model.ObjectExternalId);
            model.ObjectSchema = GetStringOrNull(model.ObjectSchema);
            model.Datatype = GetStringOrNull(model.Datatype);
            model.DataLength = GetStringOrNull(model.DataLength);
            model.Description = GetStringOrNull(model.Description);
        }

        public void ClearErrorsBeforeValidation(BindingList<ImportParametersModel> data)
        {
            // Each row gets a fresh empty error list so errors from an earlier run do not remain;
            // a null list throws here.
            data.ForEach(x => x.PropertyErrors = new List<PropertyError>());
        }

        /// <summary>
        /// Three stages, each stopping at its first failure: blank, not uppercase, then not mapping
        /// to INPUT, INPUT_OUTPUT or OUTPUT through ParameterRow.GetMode.
        /// </summary>
        private static bool ValidateItemType(ImportParametersModel dataObject)
        {
            var isValid = true;
            string propertyName = nameof(ImportParametersModel.ParameterMode);
            if (string.IsNullOrWhiteSpace(dataObject.ParameterMode))
            {
                ((IPropertyErrors)dataObject)?.SetError(propertyName, $"{propertyName} cannot be empty", ErrorType.Critical);
                isValid = false;
                return isValid;
            }
            // A lowercase value such as "in" differs from its ToUpper result and fails here before
            // any mode lookup.
            if (dataObject.ParameterMode != dataObject.ParameterMode.ToUpper())
            {
                ((IPropertyErrors)dataObject)?.SetError(propertyName, "Parameter mode must be in uppercase", ErrorType.Critical);
                isValid = false;
                return isValid;
            }

            var parameterMode = ParameterRow.GetMode(dataObject.ParameterMode);
            if (parameterMode is not ParameterRow.ModeEnum.INPUT and not ParameterRow.ModeEnum.INPUT_OUTPUT and not ParameterRow.ModeEnum.OUTPUT)
            {
                ((IPropertyErrors)dataObject)?.SetError(propertyName, "The '" + dataObject.ParameterMode + "' is not a proper item type value", ErrorType.Critical);
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// The row must name a pasted procedure row with equal schema, name and object type; all
        /// three comparisons are exact string matches.
        /// </summary>
        private static bool ValidateObjectName(ImportParametersModel dataObject, List<ImportProceduresModel> proceduresData)
        {
            var isValid = true;
            string propertyName = nameof(ImportParametersModel.ObjectName);
            if (string.IsNullOrWhiteSpace(dataObject.ObjectName))
            {
                ((IPropertyErrors)dataObject)?.SetError(propertyName, $"{propertyName} cannot be empty", ErrorType.Critical);
                isValid = false;
                return isValid;
            }

            if (!proceduresData.Any(x => x.ProcedureSchema == dataObject.ObjectSchema && x.ProcedureName == dataObject.ObjectName && x.ObjectType == dataObject.ObjectObjectType))
            {
                ((IPropertyErrors)dataObject)?.SetError(propertyName, "Parameter indicates not existing object", ErrorType.Critical);
                isValid = false;
            }

            return isValid;
        }

        private static bool ValidateObjectNameForReporting(ImportParametersModel dataObject, List<ImportReportsModel> reportsData)
        {
            var isValid = true;
            string propertyName = nameof(ImportParametersModel.ObjectName);
            if (string.IsNullOrWhiteSpace(dataObject.ObjectName))
            {
                ((IPropertyErrors)dataObject)?.SetError(propertyName, $"{propertyName} cannot be empty", ErrorType.Critical);
                isValid = false;
                return isValid;
            }

            // Without an external id the row matches a report by name, schema and type that itself
            // has no external id; with one it matches on external id and type only, ignoring name
            // and schema.
            if (!reportsData.Any(x => string.IsNullOrWhiteSpace(dataObject.ObjectExternalId) ?
                    x.ReportName == dataObject.ObjectName && x.ReportSchema == dataObject.ObjectSchema && x.ObjectType == dataObject.ObjectObjectType && string.IsNullOrWhiteSpace(x.ExternalId) :
                    x.ExternalId == dataObject.ObjectExternalId && x.ObjectType == dataObject.ObjectObjectType))
            {
                ((IPropertyErrors)dataObject)?.SetError(propertyName, "Parameter indicates not existing object", ErrorType.Critical);
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Same staged pattern as the parameter mode check: blank, not uppercase, then StringToType
        /// must return a value.
        /// </summary>
        private static bool ValidateObjectObjectType(ImportParametersModel dataObject)
        {
            var isValid = true;
            string propertyName = nameof(ImportParametersModel.ObjectObjectType);
            if (string.IsNullOrWhiteSpace(dataObject.ObjectObjectType))
            {
                ((IPropertyErrors)dataObject)?.SetError(propertyName, $"{propertyName} cannot be empty", ErrorType.Critical);
                isValid = false;
                return isValid;
            }
            if (dataObject.ObjectObjectType != dataObject.ObjectObjectType.ToUpper())
            {
                ((IPropertyErrors)dataObject)?.SetError(propertyName, propertyName + " must be in uppercase", ErrorType.Critical);
                isValid = false;
                return isValid;
            }

            var objectType = Shared.Enums.SharedObjectTypeEnum.StringToType(dataObject.ObjectObjectType);
            if (!objectType.HasValue)
            {
                ((IPropertyErrors)dataObject)?.SetError(propertyName, propertyName + " is invalid", ErrorType.Critical);
                isValid = false;
                return isValid;
            }
            return isValid;
        }
    }
}
