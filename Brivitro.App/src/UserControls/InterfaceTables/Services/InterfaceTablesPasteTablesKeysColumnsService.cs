/*
 * Turns tab-separated clipboard text into key-column import rows, checks them against a list of
 * imported columns, and inserts them through the shared unit of work. GetDataFromClipboard maps
 * cells to properties in the order of PASTE_TEMPLATE. PrepareDataForSave and ClearDatabaseGuid set
 * and then remove the target database on the rows. Validate first resets each row's error list,
 * normalises optional text, then runs four checks that record their messages on the row itself
 * through IPropertyErrors. Save inserts row by row and reports failure as false instead of
 * throwing.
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

namespace Brivitro.App.UserControls.InterfaceTables.Services
{
    public class InterfaceTablesPasteTablesKeysColumnsService : InterfaceTablesPasteBaseService, 
        IInterfaceTablesPasteTablesKeysColumnsService
    {
        /// <summary>
        /// Cell order the parser relies on; a pasted first row judged equal to it by
        /// IsFirstRowATemplate is dropped, and GetTemplate extends it with custom field headers.
        /// </summary>
        public const string PASTE_TEMPLATE = "TableSchema\tTableName\tTableObjectType\tKeyName\tKeyType\tDescription" +
                                  "\tDisabled\tColumnName\tColumnPath\tColumnOrder";

        public bool Save(List<ImportTablesKeysColumnsModel> data)
        {
            // Stops at the first row whose insert throws and returns false; rows inserted earlier
            // in the loop are not undone here.
            try
            {
                foreach (ImportTablesKeysColumnsModel model in data)
                {
                    StaticData.UnitOfWork.InterfaceTablesImportTablesKeysColumns.Insert((ImportTablesKeysColumns)model);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public void PrepareDataForSave(BindingList<ImportTablesKeysColumnsModel> data, string databaseName)
        {
            if (data != null)
            {
                // A null list is ignored; otherwise every row gets id 0 and the given database
                // name.
                data.ForEach(x =>
                {
                    x.ImportTablesKeysColumnId = 0;
                    x.DatabaseName = databaseName;
                });
            }
        }

        public void ClearDatabaseGuid(BindingList<ImportTablesKeysColumnsModel> data)
        {
            if (data != null)
            {
                // Reverses the database stamp set by PrepareDataForSave by nulling DatabaseName on
                // every row.
                data.ForEach(x => x.DatabaseName = null);
            }
        }

        public string GetTemplate()
        {
            return GetTemplateWithCustomFields(PASTE_TEMPLATE);
        }

        public void ClearErrorsBeforeValidation(BindingList<ImportTablesKeysColumnsModel> data)
        {
            // A fresh list per row, so messages from an earlier Validate run do not remain on the
            // grid.
            data.ForEach(x => x.PropertyErrors = new List<PropertyError>());
        }

        public List<ImportTablesKeysColumnsModel> GetDataFromClipboard(string clipboardText)
        {
            List<ImportTablesKeysColumnsModel> modelList = new List<ImportTablesKeysColumnsModel>();
            if (string.IsNullOrEmpty(clipboardText))
            {
                return modelList;
            }

            // Rows are split on '\n' only; a '\r' from Windows line endings stays on the row and
            // is separated below together with the tabs.
            List<string> rows = clipboardText.Split('\n').ToList();
            if (IsFirstRowATemplate(PASTE_TEMPLATE, rows))
            {
                // Only the first row is removed, and only when it matches the template.
                rows.Remove(rows.FirstOrDefault());
            }
            
            foreach (string row in rows)
            {
                string[] rowData = row.Split('\r', '\t');
                if (IsEmptyLine(rowData) || string.IsNullOrWhiteSpace(row))
                {
                    continue;
                }

                // i starts at -1 and each property pre-increments it, so properties take cells 0
                // to 9 in template order; a row with 3 cells fills TableSchema, TableName and
                // TableObjectType, leaves the other text fields null and Disabled false.
                int i = -1;
                ImportTablesKeysColumnsModel model = new ImportTablesKeysColumnsModel
                {
                    TableSchema = ++i < rowData.Length ? ShortenedString(GetStringOrNull(rowData[i]), MAX_COLUMN_SIZE_500) : null,
                    TableName = ++i < rowData.Length ? ShortenedString(rowData[i], MAX_COLUMN_SIZE_500) : null,
                    TableObjectType = ++i < rowData.Length ? ShortenedString(rowData[i], MAX_COLUMN_SIZE_100) : null,
                    KeyName = ++i < rowData.Length ? ShortenedString(GetStringOrNull(rowData[i]), MAX_COLUMN_SIZE_500) : null,
                    KeyType = ++i < rowData.Length ? ShortenedString(rowData[i], 10) : null,
                    Description = ++i < rowData.Length ? GetStringOrNull(rowData[i]) : null,
                    Disabled = ++i < rowData.Length ? GetBoolValueOrDefault(rowData[i], false) : false,
                    ColumnName = ++i < rowData.Length ? ShortenedString(rowData[i], MAX_COLUMN_SIZE_500) : null,
                    ColumnPath = ++i < rowData.Length ? ShortenedString(GetStringOrNull(rowData[i]), MAX_COLUMN_SIZE_500) : null,
                    ColumnOrder = ++i < rowData.Length ? GetIntValueOrNull(rowData[i]) : (int?)null
                };

                // After the initializer i is always 9, the index of the last standard cell,
                // whatever the row's length, so custom fields are read from the cells after it.
                ReadCustomFieldsDataFromClipboardData(model, rowData, i);
                
                modelList.Add(model);
            }

            return modelList;
        }
        
        /// <summary>
        /// Normalises the optional text fields before validation, so the equality checks against
        /// imported columns compare the same form of an absent value.
        /// </summary>
        private static void ConvertEmptyStringsToNulls(ImportTablesKeysColumnsModel model)
        {
            model.TableSchema = GetStringOrNull(model.TableSchema);
            model.KeyName = GetStringOrNull(model.KeyName);
            model.Description = GetStringOrNull(model.Description);
            model.ColumnPath = GetStringOrNull(model.ColumnPath);
        }

        public bool Validate(BindingList<ImportTablesKeysColumnsModel> data,
                List<ImportColumnsModel> importColumnsModels)
        {
            // The &= operator still evaluates every check after a failure, so all errors of every
            // row are recorded in one pass.
            bool isValid = true;
            ClearErrorsBeforeValidation(data);
            foreach (ImportTablesKeysColumnsModel dataObject in data)
            {
                ConvertEmptyStringsToNulls(dataObject);
                isValid &= ValidateKeyType(dataObject);
                isValid &= ValidateKeyTargetObject(dataObject, importColumnsModels);
                isValid &= ValidateKeyTargetColumn(dataObject, importColumnsModels);
                isValid &= ValidateColumnPath(dataObject, importColumnsModels);
            }

            return isValid;
        }

        /// <summary>
        /// KeyType must be non-blank, uppercase and exactly "PK" or "UK"; "pk" stops at the
        /// uppercase check, "FK" fails the last check.
        /// </summary>
        private static bool ValidateKeyType(ImportTablesKeysColumnsModel dataObject)
        {
            var isValid = true;
            var modelError = dataObject as IPropertyErrors;

            string propertyName = "KeyType";
            if (string.IsNullOrWhiteSpace(dataObject.KeyType))
            {
                modelError?.SetError(propertyName,
                    propertyName + " cannot be empty",
                    DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                return isValid = false;
            }

            if (dataObject.KeyType != dataObject.KeyType.ToUpper())
            {
                modelError?.SetError(propertyName,
                    "Key type must be in uppercase",
                    DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                return isValid = false;
            }
            
            if (dataObject.KeyType != "PK" && dataObject.KeyType != "UK")
            {
                modelError?.SetError(propertyName,
                    "Unrecognized key_type value",
                    DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                isValid = false;
            }

            return isValid;
        }

        private static bool ValidateKeyTargetObject(ImportTablesKeysColumnsModel dataObject,
                List<ImportColumnsModel> columnsData)
        {
            var isValid = true;
            var modelError = dataObject as IPropertyErrors;

            string propertyName = "TableName";
            // The row's table must appear among the imported columns with equal schema, name and
            // object type; comparison is exact string equality, so a null schema only matches a
            // null ObjectSchema.
            if (columnsData.Any(x =>
                    x.ObjectSchema == dataObject.TableSchema
                    && x.ObjectName == dataObject.TableName
                    && x.ObjectObjectType == dataObject.TableObjectType) == false)
            {
                modelError?.SetError(propertyName,
                    "Row points to a non-existing object.",
                    DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                isValid = false;
            }

            return isValid;
        }

        private static bool ValidateKeyTargetColumn(ImportTablesKeysColumnsModel dataObject,
                List<ImportColumnsModel> columnsData)
        {
            var modelError = dataObject as IPropertyErrors;

            string propertyName = "ColumnName";
            // Sorting descending on a bool puts columns whose path equals the row's path first, so
            // an exact path match wins over another column of the same name.
            var column = columnsData.Where(x =>
                x.ObjectSchema == dataObject.TableSchema
                && x.ObjectName == dataObject.TableName
                && x.ObjectObjectType == dataObject.TableObjectType
                && x.ColumnName == dataObject.ColumnName)
                .OrderByDescending(x => x.ColumnPath == dataObject.ColumnPath).FirstOrDefault();

            if (column == null)
            {
                modelError?.SetError(propertyName,
                    "Row points to a non-existing object.",
                    DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                return false;
            }

            // Fails only when the chosen column has a non-blank path that differs from the row's;
            // for example column path "a" against row path null flags ColumnPath, while a column
            // without a path accepts any row path and leaves it to ValidateColumnPath.
            if (column.ColumnPath != dataObject.ColumnPath
                && !string.IsNullOrWhiteSpace(column.ColumnPath))
            {
                const string invalidationColumnName = "ColumnPath";
                modelError?.SetError(invalidationColumnName,
                    "Invalid value of the " + invalidationColumnName + ".",
                    DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                return false;
            }

            return true;
        }

        private static bool ValidateColumnPath(ImportTablesKeysColumnsModel dataObject,
                List<ImportColumnsModel> columnsData)
        {
            // An empty path needs no lookup.
            if (string.IsNullOrWhiteSpace(dataObject.ColumnPath))
            {
                return true;
            }

            // The path must name a column of the same object, either by its name alone or by its
            // own path, a dot and its name; a column with path "address" and name "city" matches
            // "address.city".
            bool columnExist = columnsData.Any(x =>
                x.ObjectSchema == dataObject.TableSchema
                && x.ObjectName == dataObject.TableName
                && x.ObjectObjectType == dataObject.TableObjectType
                && (x.ColumnName == dataObject.ColumnPath
                    || x.ColumnPath + "." + x.ColumnName == dataObject.ColumnPath));
            
            if (!columnExist)
            {
                const string invalidationColumnName = "ColumnPath";
                var modelError = dataObject as IPropertyErrors;
                modelError?.SetError(invalidationColumnName,
                    "Invalid value of the " + invalidationColumnName + ".",
                    DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                return false;
            }

            return true;
        }
    }
}
