/*
 * Turns tab-separated clipboard text into procedure import rows, checks them and inserts them
 * through the shared unit of work. GetDataFromClipboard splits the text into lines and columns,
 * drops a leading header that matches the template, and maps columns by position. Validate clears
 * old errors, turns empty strings into nulls and attaches critical errors to each failing row.
 * PrepareDataForSave resets ids and sets the database name, ClearDatabaseGuid removes that name
 * again, and Save inserts the rows one at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.App.UserControls.InterfaceTables.Model.Interfaces;
using Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;
using Brivitro.Helpers.Extensions;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Brivitro.App.UserControls.InterfaceTables.Services
{
    public class InterfaceTablesPasteProceduresService : InterfaceTablesPasteBaseService, IInterfaceTablesPasteProceduresService
    {
        /// <summary>
        /// The column order here must match the order of the assignments in GetDataFromClipboard.
        /// GetTemplate appends the custom field columns to it.
        /// </summary>
        public const string PASTE_TEMPLATE = "ProcedureSchema\tProcedureName" +
                                             "\tObjectType\tObjectSubtype\tDescription" +
                                             "\tLanguage\tFunctionType\tDefinition";

        public List<ImportProceduresModel> GetDataFromClipboard(string clipboardText)
        {
            var result = new List<ImportProceduresModel>();
            if (string.IsNullOrEmpty(clipboardText))
            {
                return result;
            }

            // With CRLF text each line still ends in '\r' after this split. The column split below
            // also splits on '\r', so that character is removed there.
            var lines = clipboardText.Split('\n').ToList();

            // A pasted header row is dropped only when it matches the template, so it is never
            // read as data.
            if (IsFirstRowATemplate(PASTE_TEMPLATE, lines))
            {
                lines.Remove(lines.FirstOrDefault());
            }

            foreach (var clipboardLine in lines)
            {
                // A trailing '\r' becomes one extra empty last column. For example,
                // "dbo\tP1\tPROCEDURE\r" gives four columns, the last one empty.
                var columns = clipboardLine.Split(new[] { '\r', '\t' });
                // This skips blank lines, such as the empty piece that follows a final newline.
                if (!IsEmptyLine(columns) && !string.IsNullOrWhiteSpace(clipboardLine))
                {
                    // The index starts at -1 and is raised before every bounds check, so it
                    // advances even when the line runs out of columns. Missing trailing columns
                    // become null instead of throwing. With three columns, only ProcedureSchema,
                    // ProcedureName and ObjectType are filled, and the index still ends at 7.
                    int index = -1;
                    var model =new ImportProceduresModel
                    {
                        ProcedureSchema = ++index < columns.Length ? ShortenedString(GetStringOrNull(columns[index]), MAX_COLUMN_SIZE_500) : null,
                        ProcedureName = ++index < columns.Length ? ShortenedString(columns[index], MAX_COLUMN_SIZE_500) : null,
                        ObjectType = ++index < columns.Length ? ShortenedString(columns[index], MAX_COLUMN_SIZE_100) : null,
                        ObjectSubtype = ++index < columns.Length ? ShortenedString(GetStringOrNull(columns[index]), MAX_COLUMN_SIZE_100) : null,
                        Description = ++index < columns.Length ? GetStringOrNull(columns[index]) : null,
                        Language = ++index < columns.Length ? ShortenedString(GetStringOrNull(columns[index]), MAX_COLUMN_SIZE_100) : null,
                        FunctionType = ++index < columns.Length ? ShortenedString(GetStringOrNull(columns[index]), MAX_COLUMN_SIZE_100) : null,
                        Definition = ++index < columns.Length ? GetStringOrNull(columns[index]) : null,
                    };

                    // The custom field reader always gets index 7, the position of the last
                    // standard column, no matter how many columns the line had.
                    ReadCustomFieldsDataFromClipboardData(model, columns, index);

                    result.Add(model);
                }
            }

            return result;
        }

        /// <summary>
        /// A null list is ignored.
        /// </summary>
        public static void ConvertEmptyStringsToNulls(List<ImportProceduresModel> models)
        {
            models?.ForEach(ConvertEmptyStringsToNulls);
        }

        /// <summary>
        /// ProcedureName and ObjectType are not normalized here, because their validators reject
        /// empty values anyway.
        /// </summary>
        private static void ConvertEmptyStringsToNulls(ImportProceduresModel model)
        {
            model.ProcedureSchema = GetStringOrNull(model.ProcedureSchema);
            model.ObjectSubtype = GetStringOrNull(model.ObjectSubtype);
            model.Description = GetStringOrNull(model.Description);
            model.Language = GetStringOrNull(model.Language);
            model.FunctionType = GetStringOrNull(model.FunctionType);
            model.Definition = GetStringOrNull(model.Definition);
        }

        public string GetTemplate()
        {
            return GetTemplateWithCustomFields(PASTE_TEMPLATE);
        }

        /// <summary>
        /// Any exception, including one from null data, stops the loop and returns false. Rows
        /// already passed to Insert are left as they are; this method does not undo them.
        /// </summary>
        public bool Save(List<ImportProceduresModel> data)
        {
            try
            {
                foreach (ImportProceduresModel interfaceProcedure in data)
                {
                    StaticData.UnitOfWork.InterfaceTablesImportProcedures.Insert(interfaceProcedure);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each row gets an id of 0 and the target database name before saving. Null data does
        /// nothing.
        /// </summary>
        public void PrepareDataForSave(BindingList<ImportProceduresModel> data, string databaseName)
        {
            if (data != null)
            {
                data.ForEach(x =>
                {
                    x.ImportProcedureId = 0;
                    x.DatabaseName = databaseName;
                });
            }
        }

        /// <summary>
        /// Only DatabaseName is cleared. Ids and the other fields keep their values.
        /// </summary>
        public void ClearDatabaseGuid(BindingList<ImportProceduresModel> data)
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
        /// The &amp;= operator is not short-circuit, so every check runs on every row. Each row
        /// therefore collects all of its errors, and the result is false if any single check fails.
        /// </summary>
        public bool Validate(BindingList<ImportProceduresModel> data)
        {
            bool result = true;
            // Errors are reset first so that errors from an earlier run do not stay on rows that
            // are now correct.
            ClearErrorsBeforeValidation(data);
            foreach (ImportProceduresModel row in data)
            {
                // Empty strings are turned into nulls first, so the uniqueness check sees "" and
                // null as the same value.
                ConvertEmptyStringsToNulls(row);
                result &= ValidateProcedureName(row);
                result &= ValidateObjectType(row);
                result &= ValidateObjectSubtype(row);
                // The whole list is passed in, because duplicates are found by comparing this row
                // with every row.
                result &= ValidateObjectUniqueness(row, data);
            }

            return result;
        }

        public void ClearErrorsBeforeValidation(BindingList<ImportProceduresModel> data)
        {
            data.ForEach(x => x.PropertyErrors = new List<PropertyError>());
        }

        private static bool ValidateProcedureName(ImportProceduresModel dataObject)
        {
            bool result = true;
            IPropertyErrors objToSetError = dataObject;
            const string propertyName = "ProcedureName";
            if (string.IsNullOrWhiteSpace(dataObject.ProcedureName))
            {
                objToSetError?.SetError(propertyName, propertyName + " cannot be empty",
                    ErrorType.Critical);
                result = false;
                return result;
            }

            return result;
        }

        /// <summary>
        /// The count includes the row itself, so only a count above 1 means a duplicate, and every
        /// copy gets the error. The comparison is ordinal and case-sensitive, so "P1" and "p1" are
        /// not duplicates.
        /// </summary>
        private static bool ValidateObjectUniqueness(ImportProceduresModel dataObject, BindingList<ImportProceduresModel> data)
        {
            bool result = true;
            IPropertyErrors objToSetError = dataObject;
            const string propertyName = "ProcedureName";
            if (data.Count(x => 
                x.ProcedureSchema == dataObject.ProcedureSchema 
                && x.ProcedureName == dataObject.ProcedureName 
                && x.ObjectType == dataObject.ObjectType) > 1)
            {
                objToSetError?.SetError(propertyName, "Duplicated object",
                    ErrorType.Critical);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Three checks run in order, and each failure returns at once: the value is not empty, it
        /// is uppercase, and it is a known procedure-like type stored in the procedures table. For
        /// example, "procedure" fails the second check before any parsing happens.
        /// </summary>
        private static bool ValidateObjectType(ImportProceduresModel dataObject)
        {
            bool result = true;
            IPropertyErrors objToSetError = dataObject;
            const string propertyName = "ObjectType";
            if (string.IsNullOrWhiteSpace(dataObject.ObjectType))
            {
                objToSetError?.SetError(propertyName, propertyName + " cannot be empty",
                    ErrorType.Critical);
                result = false;
                return result;
            }

            // ToUpper uses the current culture, so the result of this check can depend on the
            // culture the process runs under.
            if (dataObject.ObjectType != dataObject.ObjectType.ToUpper())
            {
                objToSetError?.SetError(propertyName, "Object type must be in uppercase",
                    ErrorType.Critical);
                result = false;
                return result;
            }

            var objectType = SharedObjectTypeEnum.StringToType(dataObject.ObjectType);
            if (objectType == null
                || !SharedObjectTypeEnum.IsProcedureLikeObject(objectType)
                || !SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable().Contains(dataObject.ObjectType))
            {
                objToSetError?.SetError(propertyName, "The '" + dataObject.ObjectType + "' is not a proper object type value",
                    ErrorType.Critical);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// After the empty and uppercase checks, the subtype is parsed against the row's ObjectType
        /// and turned back into a string. It passes only if that string equals the input exactly.
        /// </summary>
        private static bool ValidateObjectSubtype(ImportProceduresModel dataObject)
        {
            bool result = true;
            IPropertyErrors objToSetError = dataObject;
            const string propertyName = "ObjectSubtype";
            if (string.IsNullOrWhiteSpace(dataObject.ObjectSubtype))
            {
                objToSetError?.SetError(propertyName, propertyName + " cannot be empty",
                    ErrorType.Critical);
                result = false;
                return result;
            }

            if (dataObject.ObjectSubtype != dataObject.ObjectSubtype.ToUpper())
            {
                objToSetError?.SetError(propertyName, "Object subtype must be in uppercase",
                    ErrorType.Critical);
                result = false;
                return result;
            }

            var objectType = SharedObjectTypeEnum.StringToType(dataObject.ObjectType);
            var objectSubtypeType = SharedObjectSubtypeEnum.StringToType(objectType, dataObject.ObjectSubtype);
            string objectSubtypeString =
                SharedObjectSubtypeEnum.TypeToString(objectType, objectSubtypeType);
            if (objectSubtypeString != dataObject.ObjectSubtype)
            {
                objToSetError?.SetError(propertyName, $"The '{dataObject.ObjectSubtype}' is not a proper object subtype " +
                                                      $"value for the '{dataObject.ObjectType}' type",
                    ErrorType.Critical);
                result = false;
            }

            return result;
        }
    }
}
