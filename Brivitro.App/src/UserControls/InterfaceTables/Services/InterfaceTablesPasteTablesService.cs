/*
 * Turns tab-separated clipboard text into table-level import rows, validates them, and inserts
 * them through the shared unit of work. GetDataFromClipboard maps cells to properties in
 * PASTE_TEMPLATE order, and GetTemplate, GetDataFromClipboard and ValidateObjectType are virtual
 * so subclasses can change the template, parsing or type rule. PrepareDataForSave and
 * ClearDatabaseGuid set and then remove the target database on the rows. Validate resets each
 * row's errors, normalises optional text, then checks table name, object type, subtype and
 * uniqueness within the pasted list, recording messages on each row through IPropertyErrors. Save
 * returns false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.App.UserControls.InterfaceTables.Model.Interfaces;
using Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.InterfaceTables.Services
{
    public class InterfaceTablesPasteTablesService : InterfaceTablesPasteBaseService, IInterfaceTablesPasteTablesService
    {
        /// <summary>
        /// Cell order the parser relies on; a matching first row is dropped as a header, and
        /// GetTemplate appends custom field headers.
        /// </summary>
        public const string PASTE_TEMPLATE = "TableSchema\tTableName\tObjectType\tObjectSubtype\tDescription\t" +
                                  "Definition\tLocation\tLanguage";
        

        public bool Save(List<ImportTablesModel> data)
        {
            // Stops at the first row whose insert throws and returns false; rows inserted before
            // it are not undone here.
            try
            {
                foreach (ImportTablesModel model in data)
                {
                    StaticData.UnitOfWork.InterfaceTablesImportTables.Insert((ImportTables)model);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public void PrepareDataForSave(BindingList<ImportTablesModel> data, string databaseName)
        {
            if (data != null)
            {
                // A null list is ignored; every row otherwise gets id 0 and the given database
                // name.
                data.ForEach(x =>
                {
                    x.ImportTableId = 0;
                    x.DatabaseName = databaseName;
                });
            }
        }

        public void ClearDatabaseGuid(BindingList<ImportTablesModel> data)
        {
            if (data != null)
            {
                // Reverses the stamp from PrepareDataForSave by nulling DatabaseName.
                data.ForEach(x => x.DatabaseName = null);
            }
        }
        
        public virtual string GetTemplate()
        {
            return GetTemplateWithCustomFields(PASTE_TEMPLATE);
        }

        public virtual List<ImportTablesModel> GetDataFromClipboard(string clipboardText)
        {
            List<ImportTablesModel> modelList = new List<ImportTablesModel>();

            if (string.IsNullOrEmpty(clipboardText))
            {
                return modelList;
            }

            List<string> rows = clipboardText.Split('\n').ToList();
            if (IsFirstRowATemplate(PASTE_TEMPLATE, rows))
            {
                // Only the first row, and only when it matches the template.
                rows.Remove(rows.FirstOrDefault());
            }
            
            foreach (string row in rows)
            {
                // Splitting on '\r' as well removes the carriage return left by Windows line
                // endings.
                string[] rowData = row.Split('\r', '\t');
                if (IsEmptyLine(rowData) || string.IsNullOrWhiteSpace(row))
                {
                    continue;
                }
                
                // Pasted rows never carry an ExternalId, so uniqueness for them is judged by
                // schema, name and type; i runs from 0 to 7 over the template cells, and missing
                // trailing cells give null.
                int i = -1;
                ImportTablesModel model = new ImportTablesModel
                {
                    ExternalId = null,
                    TableSchema = ++i < rowData.Length ? ShortenedString(GetStringOrNull(rowData[i]), MAX_COLUMN_SIZE_500) : null,
                    TableName = ++i < rowData.Length ? ShortenedString(rowData[i], MAX_COLUMN_SIZE_500) : null,
                    ObjectType = ++i < rowData.Length ? ShortenedString(rowData[i], MAX_COLUMN_SIZE_100) : null,
                    ObjectSubtype = ++i < rowData.Length ? ShortenedString(GetStringOrNull(rowData[i]), MAX_COLUMN_SIZE_100) : null,
                    Description = ++i < rowData.Length ? GetStringOrNull(rowData[i]) : null,
                    Definition = ++i < rowData.Length ? GetStringOrNull(rowData[i]) : null,
                    Location = ++i < rowData.Length ? GetStringOrNull(rowData[i]) : null,
                    Language = ++i < rowData.Length ? ShortenedString(GetStringOrNull(rowData[i]), MAX_COLUMN_SIZE_100) : null
                };


                // i is 7 here for every row, so custom fields are read from the cells after
                // Language.
                ReadCustomFieldsDataFromClipboardData(model, rowData, i);

                modelList.Add(model);
            }

            return modelList;
        }

        public static void ConvertEmptyStringsToNulls(List<ImportTablesModel> models)
        {
            // A null list is skipped through the null-conditional call.
            models?.ForEach(x => ConvertEmptyStringsToNulls(x));
        }

        private static void ConvertEmptyStringsToNulls(ImportTablesModel model)
        {
            // ExternalId is normalised too, because ValidateObjectUniqueness chooses its rule by
            // whether ExternalId is blank.
            model.ExternalId = GetStringOrNull(model.ExternalId);
            model.TableSchema = GetStringOrNull(model.TableSchema);
            model.ObjectSubtype = GetStringOrNull(model.ObjectSubtype);
            model.Description = GetStringOrNull(model.Description);
            model.Definition = GetStringOrNull(model.Definition);
            model.Location = GetStringOrNull(model.Location);
            model.Language = GetStringOrNull(model.Language);
        }

        public bool Validate(BindingList<ImportTablesModel> data)
        {
            bool isValid = true;
            // Clears errors from the previous run before any row is checked.
            ClearErrorsBeforeValidation(data);
            foreach (ImportTablesModel dataObject in data)
            {
                ConvertEmptyStringsToNulls(dataObject);
                isValid &= ValidateTableName(dataObject);
                isValid &= ValidateObjectType(dataObject);
                isValid &= ValidateObjectSubtype(dataObject);
                // The &= operator evaluates every check even after a failure, so each row collects
                // all its errors.
                isValid &= ValidateObjectUniqueness(dataObject, data);
            }

            return isValid;
        }

        public void ClearErrorsBeforeValidation(BindingList<ImportTablesModel> data)
        {
            // A fresh error list per row, so old messages do not remain.
            data.ForEach(x => x.PropertyErrors = new List<PropertyError>());
        }

        private static bool ValidateTableName(ImportTablesModel dataObject)
        {
            var isValid = true;
            var modelError = dataObject as IPropertyErrors;

            string propertyName = "TableName";
            // Whitespace counts as empty.
            if (string.IsNullOrWhiteSpace(dataObject.TableName))
            {
                modelError?.SetError(propertyName,
                    propertyName + " cannot be empty",
                    DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                return isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// The whole list, including the row itself, is counted, so a count of 1 means no duplicate
        /// and every member of a duplicate group gets flagged.
        /// </summary>
        private static bool ValidateObjectUniqueness(ImportTablesModel dataObject, BindingList<ImportTablesModel> data)
        {
            var isValid = true;
            var modelError = dataObject as IPropertyErrors;

            var propertyName = string.Empty;
            int objectCount = 0;
            // Rows without an ExternalId are compared by schema, name and type, only among other
            // rows without one; two rows "dbo", "Orders", "TABLE" give a count of 2 and both are
            // marked on TableName.
            if (string.IsNullOrWhiteSpace(dataObject.ExternalId))
            {
                objectCount = data.Count(x =>
                    x.TableSchema == dataObject.TableSchema &&
                    x.TableName == dataObject.TableName &&
                    x.ObjectType == dataObject.ObjectType &&
                    string.IsNullOrWhiteSpace(x.ExternalId));
                propertyName = "TableName";
            }
            else
            {
                // Rows with an ExternalId are duplicates when they share it, whatever their names,
                // and the error goes on ExternalId.
                objectCount = data.Count(x => x.ExternalId == dataObject.ExternalId);
                propertyName = "ExternalId";
            }
            
            if (objectCount > 1)
            {
                modelError?.SetError(propertyName, "Duplicated object",
                    DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                isValid = false;
            }

            return isValid;
        }
        
        protected virtual bool ValidateObjectType(ImportTablesModel dataObject)
        {
            var isValid = true;
            var modelError = dataObject as IPropertyErrors;

            string propertyName = "ObjectType";
            if (string.IsNullOrWhiteSpace(dataObject.ObjectType))
            {
                modelError?.SetError(propertyName,
                    propertyName + " cannot be empty",
                    DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                return isValid = false;
            }

            // "table" is rejected here before any lookup.
            if (dataObject.ObjectType != dataObject.ObjectType.ToUpper())
            {
                modelError?.SetError(propertyName,
                    "Object type must be in uppercase",
                    DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                return isValid = false;
            }

            SharedObjectTypeEnum.ObjectType? objectType = SharedObjectTypeEnum.StringToType(dataObject.ObjectType);
            
            // All three conditions must hold: the string parses to a known type, that type is
            // table-like, and it appears in the list of types kept in the tables table.
            if (!objectType.HasValue ||
                !SharedObjectTypeEnum.IsTableLikeObject(objectType) ||
                !SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable().Contains(dataObject.ObjectType))
            {
                modelError?.SetError(propertyName,
                    "The '" + dataObject.ObjectType + "' is not a proper object type value",
                    DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                isValid = false;
            }

            return isValid;
        }
        
        private static bool ValidateObjectSubtype(ImportTablesModel dataObject)
        {
            var isValid = true;
            var modelError = dataObject as IPropertyErrors;

            string propertyName = "ObjectSubtype";
            // Unlike the object type, a blank subtype is reported and no further subtype checks
            // run.
            if (string.IsNullOrWhiteSpace(dataObject.ObjectSubtype))
            {
                modelError?.SetError(propertyName,
                    propertyName + " cannot be empty",
                    DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                return isValid = false;
            }

            if (dataObject.ObjectSubtype != dataObject.ObjectSubtype.ToUpper())
            {
                modelError?.SetError(propertyName,
                    "Object subtype must be in uppercase",
                    DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                return isValid = false;
            }
            
            // The subtype is parsed against the row's object type and converted back; only a value
            // that returns unchanged is accepted, which also ties the subtype to that type.
            var objectType = SharedObjectTypeEnum.StringToType(dataObject.ObjectType);
            SharedObjectSubtypeEnum.ObjectSubtype? objectSubtype = 
                SharedObjectSubtypeEnum.StringToType(objectType, dataObject.ObjectSubtype);

            var convertedSubtype = SharedObjectSubtypeEnum.TypeToString(objectType, objectSubtype);
            
            if (convertedSubtype != dataObject.ObjectSubtype)
            {
                modelError?.SetError(propertyName,
                    $"The '{dataObject.ObjectSubtype}' is not a proper object subtype " +
                        $"value for the '{dataObject.ObjectType}' type",
                    DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                isValid = false;
            }

            return isValid;
        }
    }
}
