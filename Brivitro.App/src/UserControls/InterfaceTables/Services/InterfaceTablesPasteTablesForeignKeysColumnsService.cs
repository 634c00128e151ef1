/*
 * Turns tab-separated clipboard text into foreign-key column-pair rows, checks each row against a
 * list of imported columns, and inserts the rows through the shared unit of work.
 * GetDataFromClipboard builds the models, and PrepareDataForSave or ClearDatabaseGuid sets their
 * database name. Validate first clears old errors and turns empty optional fields into nulls, then
 * runs four lookup checks per row that write errors onto the row. Save inserts the rows one by one
 * and reports any exception as false, while GetTemplate gives the header users paste with,
 * including custom fields.
 */
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.App.UserControls.InterfaceTables.Model.Interfaces;
using Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Brivitro.App.UserControls.InterfaceTables.Services
{
    public class InterfaceTablesPasteTablesForeignKeysColumnsService : InterfaceTablesPasteBaseService, IInterfaceTablesPasteTablesForeignKeysColumnsService
    {
        /// <summary>
        /// Header row whose column order matches the order GetDataFromClipboard reads fields in;
        /// IsFirstRowATemplate compares the first pasted row against it so a pasted header is
        /// dropped rather than parsed as data.
        /// </summary>
        public const string PASTE_TEMPLATE = "ForeignTableSchema\tForeignTableName\tForeignTableObjectType\tPrimaryTableSchema\tPrimaryTableName\tPrimaryTableObjectType\tForeignColumnName\tForeignColumnPath\tPrimaryColumnName\tPrimaryColumnPath\tColumnPairOrder\tKeyName \tDescription";

        /// <summary>
        /// Inserts rows in list order; an exception from any insert stops the loop, so later rows
        /// are not inserted, and the method returns false instead of throwing.
        /// </summary>
        public bool Save(List<ImportTablesForeignKeysColumnsModel> data)
        {
            try
            {
                foreach (ImportTablesForeignKeysColumnsModel repoModel in data)
                {
                    StaticData.UnitOfWork.InterfaceTablesImportTablesForeignKeysColumns.Insert(repoModel);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Zeroes each row's id and stamps the target database name before saving; a null list is
        /// left alone.
        /// </summary>
        public void PrepareDataForSave(BindingList<ImportTablesForeignKeysColumnsModel> data, string databaseName)
        {
            if (data != null)
            {
                data.ForEach(x =>
                {
                    x.ImportTablesForeignKeysColumnId = 0;
                    x.DatabaseName = databaseName;
                });
            }
        }

        /// <summary>
        /// Null-safe counterpart of PrepareDataForSave that only clears the database name and keeps
        /// the ids.
        /// </summary>
        public void ClearDatabaseGuid(BindingList<ImportTablesForeignKeysColumnsModel> data)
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
        /// Extends PASTE_TEMPLATE with the custom-field headers through the base helper.
        /// </summary>
        public string GetTemplate()
        {
            return InterfaceTablesPasteTablesForeignKeysColumnsService.GetTemplateWithCustomFields(PASTE_TEMPLATE);
        }

        /// <summary>
        /// Gives every row a fresh error list so errors from an earlier validation pass do not
        /// carry over.
        /// </summary>
        public void ClearErrorsBeforeValidation(BindingList<ImportTablesForeignKeysColumnsModel> data)
        {
            data.ForEach(x => x.PropertyErrors = new List<PropertyError>());
        }


        public List<ImportTablesForeignKeysColumnsModel> GetDataFromClipboard(string clipboardText)
        {
            List<ImportTablesForeignKeysColumnsModel> tablesData = new List<ImportTablesForeignKeysColumnsModel>();
            if (string.IsNullOrEmpty(clipboardText))
            {
                return tablesData;
            }
            // Rows are split on '\n' only, so text copied with CRLF line ends keeps a trailing
            // '\r' that the per-row split below handles.
            List<String> rows = clipboardText.Split('\n').ToList();
            if (IsFirstRowATemplate(PASTE_TEMPLATE, rows))
            {
                // Removes the first element whose value equals the first row, which is the header
                // row itself.
                rows.Remove(rows.FirstOrDefault());
            }
            foreach (string row in rows)
            {
                // Splitting on '\r' as well as '\t' turns a trailing carriage return into one
                // extra empty field, so the last real value carries no '\r'.
                var attributes = row.Split('\r', '\t');
                // Skips blank lines, including the final empty element left when the text ends
                // with a newline.
                if (IsEmptyLine(attributes) || string.IsNullOrWhiteSpace(row))
                {
                    continue;
                }
                // Each property pre-increments index, so fields are read at positions 0 through 12
                // in template order; a short row such as one with 5 fields gets null for every
                // property past the fifth.
                int index = -1;
                ImportTablesForeignKeysColumnsModel dataObject = new ImportTablesForeignKeysColumnsModel
                {
                    ForeignTableSchema = ++index < attributes.Length ? ShortenedString(GetStringOrNull(attributes[index]), MAX_COLUMN_SIZE_500) : null,
                    ForeignTableName = ++index < attributes.Length ? ShortenedString(attributes[index], MAX_COLUMN_SIZE_500) : null,
                    ForeignTableObjectType = ++index < attributes.Length ? ShortenedString(attributes[index], MAX_COLUMN_SIZE_100) : null,
                    PrimaryTableSchema = ++index < attributes.Length ? ShortenedString(GetStringOrNull(attributes[index]), MAX_COLUMN_SIZE_500) : null,
                    PrimaryTableName = ++index < attributes.Length ? ShortenedString(attributes[index], MAX_COLUMN_SIZE_500) : null,
                    PrimaryTableObjectType = ++index < attributes.Length ? ShortenedString(attributes[index], MAX_COLUMN_SIZE_100) : null,
                    ForeignColumnName = ++index < attributes.Length ? ShortenedString(attributes[index], MAX_COLUMN_SIZE_500) : null,
                    ForeignColumnPath = ++index < attributes.Length ? ShortenedString(GetStringOrNull(attributes[index]), MAX_COLUMN_SIZE_500) : null,
                    PrimaryColumnName = ++index < attributes.Length ? ShortenedString(attributes[index], MAX_COLUMN_SIZE_500) : null,
                    PrimaryColumnPath = ++index < attributes.Length ? ShortenedString(GetStringOrNull(attributes[index]), MAX_COLUMN_SIZE_500) : null,
                    ColumnPairOrder = ++index < attributes.Length ? GetIntValueOrNull(attributes[index]) : null,
                    KeyName = ++index < attributes.Length ? ShortenedString(GetStringOrNull(attributes[index]), MAX_COLUMN_SIZE_500) : null,
                    Description = ++index < attributes.Length ? GetStringOrNull(attributes[index]) : null,
                };
                // After the 13 standard fields index is 12, the last position read, so custom
                // fields are taken from what follows it.
                ReadCustomFieldsDataFromClipboardData(dataObject, attributes, index);
                tablesData.Add(dataObject);
            }

            return tablesData;
        }

        /// <summary>
        /// Optional fields become null when empty so the == comparisons in the checks match column
        /// data, which gets the same treatment before the loop.
        /// </summary>
        private static void ConvertEmptyStringsToNulls(ImportTablesForeignKeysColumnsModel model)
        {
            model.ForeignTableSchema = GetStringOrNull(model.ForeignTableSchema);
            model.PrimaryTableSchema = GetStringOrNull(model.PrimaryTableSchema);
            model.ForeignColumnPath = GetStringOrNull(model.ForeignColumnPath);
            model.PrimaryColumnPath = GetStringOrNull(model.PrimaryColumnPath);
            model.KeyName = GetStringOrNull(model.KeyName);
            model.Description = GetStringOrNull(model.Description);
        }

        /// <summary>
        /// Every row gets all four checks, because &amp;= on bool always evaluates its right side;
        /// one row can gather several errors, and the result is false if any check fails.
        /// </summary>
        public bool Validate(BindingList<ImportTablesForeignKeysColumnsModel> data, List<ImportColumnsModel> importColumnsModels)
        {
            bool valid = true;

            // Normalizes the column list once, before any row is compared against it.
            InterfaceTablesPasteColumnsService.ConvertEmptyStringsToNulls(importColumnsModels);

            ClearErrorsBeforeValidation(data);
            foreach (var dataObject in data)
            {
                ConvertEmptyStringsToNulls(dataObject);

                valid &= ValidateForeignObject(dataObject, importColumnsModels);
                valid &= ValidatePrimaryObject(dataObject, importColumnsModels);

                valid &= ValidateForeignColumnPath(dataObject, importColumnsModels);
                valid &= ValidatePrimaryColumnPath(dataObject, importColumnsModels);
            }

            return valid;
        }

        private static bool ValidateForeignObject(ImportTablesForeignKeysColumnsModel dataObject, List<ImportColumnsModel> columnsData)
        {
            string propertyName = nameof(ImportTablesForeignKeysColumnsModel.ForeignColumnName);
            // Finds columns on the same schema, name, object type and column name; ordering by the
            // bool puts an exact path match first, since true sorts above false when descending.
            var column = columnsData.Where(x =>
                x.ObjectSchema == dataObject.ForeignTableSchema
                && x.ObjectName == dataObject.ForeignTableName
                && x.ObjectObjectType == dataObject.ForeignTableObjectType
                && x.ColumnName == dataObject.ForeignColumnName)
                .OrderByDescending(x => x.ColumnPath == dataObject.ForeignColumnPath).FirstOrDefault();

            // No column of that object has that name.
            if (column == null)
            {
                ((IPropertyErrors)dataObject)?.SetError(propertyName, $"'Row points to a non-existing foreign object.", ErrorType.Critical);
                return false;
            }
            // A blank path accepts whichever match came first. Example: columns with paths "a" and
            // "b" and a row path "c" give no exact match, so the first one is picked and its path
            // differs, which is an error.
            if (column.ColumnPath != dataObject.ForeignColumnPath && !String.IsNullOrWhiteSpace(dataObject.ForeignColumnPath))
            {
                const string foreignColumnPath = nameof(ImportTablesForeignKeysColumnsModel.ForeignColumnPath);
                ((IPropertyErrors)dataObject)?.SetError(foreignColumnPath, $"Invalid value of the {foreignColumnPath}.", ErrorType.Critical);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Mirror of ValidateForeignObject for the primary side of the pair.
        /// </summary>
        private static bool ValidatePrimaryObject(ImportTablesForeignKeysColumnsModel dataObject, List<ImportColumnsModel> columnsData)
        {
            string propertyName = nameof(ImportTablesForeignKeysColumnsModel.PrimaryColumnName);
            var column = columnsData.Where(x =>
                x.ObjectSchema == dataObject.PrimaryTableSchema
                && x.ObjectName == dataObject.PrimaryTableName
                && x.ObjectObjectType == dataObject.PrimaryTableObjectType
                && x.ColumnName == dataObject.PrimaryColumnName)
                .OrderByDescending(x => x.ColumnPath == dataObject.PrimaryColumnPath).FirstOrDefault();

            if (column == null)
            {
                ((IPropertyErrors)dataObject)?.SetError(propertyName, "Row points to a non-existing primary object.", ErrorType.Critical);
                return false;
            }
            // As on the foreign side, a blank path accepts any column with the right name.
            if (column.ColumnPath != dataObject.PrimaryColumnPath && !String.IsNullOrWhiteSpace(dataObject.PrimaryColumnPath))
            {
                const string primaryColumnPath = nameof(ImportTablesForeignKeysColumnsModel.PrimaryColumnPath);
                ((IPropertyErrors)dataObject)?.SetError(primaryColumnPath, $"Invalid value of the {primaryColumnPath}.", ErrorType.Critical);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Accepts a path that names a column of the primary object, either by column name alone or
        /// as its own path joined to its name with a dot.
        /// </summary>
        private static bool ValidatePrimaryColumnPath(ImportTablesForeignKeysColumnsModel dataObject, List<ImportColumnsModel> columnsData)
        {
            if (String.IsNullOrWhiteSpace(dataObject.PrimaryColumnPath))
            {
                return true;
            }

            string propertyName = nameof(ImportTablesForeignKeysColumnsModel.PrimaryColumnPath);
            // Example: a column with ColumnPath "address" and ColumnName "city" matches row path
            // "city" or "address.city"; a null ColumnPath joins to ".city".
            var column = columnsData.Any(x =>
                x.ObjectSchema == dataObject.PrimaryTableSchema
                && x.ObjectName == dataObject.PrimaryTableName
                && x.ObjectObjectType == dataObject.PrimaryTableObjectType
                && (x.ColumnName == dataObject.PrimaryColumnPath || x.ColumnPath + "." + x.ColumnName == dataObject.PrimaryColumnPath));

            if (column)
            {
                return true;
            }

            ((IPropertyErrors)dataObject)?.SetError(propertyName, $"Invalid value of the {propertyName}.", ErrorType.Critical);
            return false;
        }

        /// <summary>
        /// Same path rule as ValidatePrimaryColumnPath, applied to the foreign object.
        /// </summary>
        private static bool ValidateForeignColumnPath(ImportTablesForeignKeysColumnsModel dataObject, List<ImportColumnsModel> columnsData)
        {
            if (String.IsNullOrWhiteSpace(dataObject.ForeignColumnPath))
            {
                return true;
            }

            string propertyName = nameof(ImportTablesForeignKeysColumnsModel.ForeignColumnPath);
            // Match is by object identity plus path alone; ValidateForeignObject separately checks
            // that the named column exists.
            var column = columnsData.Any(x =>
                x.ObjectSchema == dataObject.ForeignTableSchema
                && x.ObjectName == dataObject.ForeignTableName
                && x.ObjectObjectType == dataObject.ForeignTableObjectType
                && (x.ColumnName == dataObject.ForeignColumnPath || x.ColumnPath + "." + x.ColumnName == dataObject.ForeignColumnPath));

            if (column)
            {
                return true;
            }

            ((IPropertyErrors)dataObject)?.SetError(propertyName, $"Invalid value of the {propertyName}", ErrorType.Critical);
            return false;
        }
    }
}
