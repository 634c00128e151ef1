/*
 * Handles pasted linked-source rows: parses tab-separated clipboard text into
 * ImportLinkedSourcesModel objects, validates them, prepares them and inserts them through
 * StaticData.UnitOfWork. A caller is expected to parse with GetDataFromClipboard, run Validate
 * (which also normalizes empty strings to null) and call PrepareDataForSave before Save.
 * Validation records errors on each row through its IPropertyErrors interface instead of throwing.
 * Parsing follows the same positional scheme as the table paste services, with custom fields after
 * the nine fixed columns.
 */
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.App.UserControls.InterfaceTables.Model.Interfaces;
using Brivitro.Data.DataAccess.LocalDatabase.Repositories;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType;

namespace Brivitro.App.UserControls.InterfaceTables.Services
{
    public class InterfaceTablesPasteLinkedSourcesService : InterfaceTablesPasteBaseService, UserControls.InterfaceTables.Services.Interfaces.IInterfaceTablesPasteLinkedSourcesService
    {
        /// <summary>
        /// Hides the base template constant; both GetTemplate and the header-row check in
        /// GetDataFromClipboard use this nine-column order.
        /// </summary>
        public new const string PASTE_TEMPLATE = "SourceDatabaseId\tExternalId\tLinkedSourceName\tConnectionDetails\tSqlDialect\tDefaultSchema\tDescription\tDbmsCreated\tDbmsLastModified";

        /// <summary>
        /// Inserts rows one by one. The first exception ends the loop and yields false, and rows
        /// inserted before it are not revisited here.
        /// </summary>
        public bool Save(List<ImportLinkedSourcesModel> data)
        {
            try
            {
                foreach (var row in data)
                {
                    StaticData.UnitOfWork.InterfaceTablesImportLinkedSources.Insert(row);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets every row's ImportLinkedSourceId to 0 and stamps the given database name on it; a
        /// null list is ignored.
        /// </summary>
        public void PrepareDataForSave(BindingList<ImportLinkedSourcesModel> data, string databaseName)
        {
            if (data != null)
            {
                data.ForEach(x =>
                                {
                                    x.ImportLinkedSourceId = 0;
                                    x.DatabaseName = databaseName;
                                });
            }
        }
        /// <summary>
        /// Sets DatabaseName back to null on every row; a null list is ignored.
        /// </summary>
        public void ClearDatabaseGuid(BindingList<ImportLinkedSourcesModel> data)
        {
            if (data != null)
            {
                data.ForEach(x =>
                {
                    x.DatabaseName = null;
                });
            }
        }

        public string GetTemplate()
        {
            return GetTemplateWithCustomFields(PASTE_TEMPLATE);
        }

        public List<ImportLinkedSourcesModel> GetDataFromClipboard(string clipboardText)
        {
            List<ImportLinkedSourcesModel> result = new List<ImportLinkedSourcesModel>();

            if (String.IsNullOrEmpty(clipboardText))
            {
                return result;
            }

            // Splits on '\n' only; the trailing '\r' of Windows line endings is removed by the
            // per-row split below.
            var clipboardRows = clipboardText.Split('\n').ToList();
            if(IsFirstRowATemplate(PASTE_TEMPLATE, clipboardRows))
            {
                clipboardRows.Remove(clipboardRows.FirstOrDefault());
            }


            foreach (var row in clipboardRows)
            {
                string[] splitLine = row.Split('\r', '\t');
                if (!IsEmptyLine(splitLine) && !String.IsNullOrWhiteSpace(row))
                {
                    // The same position-driven mapping as the dataset service. A missing trailing
                    // column becomes null, and after the last fixed field index is 8, the position
                    // passed to the custom-field reader. SourceDatabaseId and the two DBMS dates
                    // go through value parsers rather than string handling.
                    int index = -1;
                    var model = new ImportLinkedSourcesModel
                    {
                        SourceDatabaseId = ++index >= splitLine.Length ? null : GetIntValueOrNull(splitLine[index]),
                        ExternalId = ++index >= splitLine.Length ? null : ShortenedString(GetStringOrNull(splitLine[index]), 850),
                        LinkedSourceName = ++index >= splitLine.Length ? null : ShortenedString(splitLine[index], MAX_COLUMN_SIZE_500),
                        ConnectionDetails = ++index >= splitLine.Length ? null : GetStringOrNull(splitLine[index]),
                        SqlDialect = ++index >= splitLine.Length ? null : ShortenedString(GetStringOrNull(splitLine[index]), 25),
                        DefaultSchema = ++index >= splitLine.Length ? null : ShortenedString(GetStringOrNull(splitLine[index]), MAX_COLUMN_SIZE_500),
                        Description = ++index >= splitLine.Length ? null : GetStringOrNull(splitLine[index]),
                        DbmsCreated = ++index >= splitLine.Length ? null : GetDateTimeValueOrNull(splitLine[index]),
                        DbmsLastModified = ++index >= splitLine.Length ? null : GetDateTimeValueOrNull(splitLine[index])
                    };
                    ReadCustomFieldsDataFromClipboardData(model, splitLine, index);
                    result.Add(model);
                }
            }
            return result;
        }

        /// <summary>
        /// The '&amp;=' operator does not short-circuit, so all three checks run for every row and
        /// each failing property gets its own error. The result is false if any check fails on any
        /// row.
        /// </summary>
        public bool Validate(BindingList<ImportLinkedSourcesModel> data)
        {
            bool valid = true;
            // Clearing first means errors from an earlier validation run do not linger on rows
            // that are now correct.
            ClearErrorsBeforeValidation(data);

            foreach (var row in data)
            {
                // This normalization changes the bound rows themselves, so blank optional text
                // stays null afterwards. LinkedSourceName is not part of it and is checked for
                // blankness separately.
                ConvertEmptyStringsToNulls(row);

                valid &= ValidateNameNotEmpty(row);
                valid &= ValidateNameIsUnique(row, data);
                valid &= ValidateDatabaseExists(row);
            }
            return valid;
        }

        public void ClearErrorsBeforeValidation(BindingList<ImportLinkedSourcesModel> data)
        {
            data.ForEach(x => x.PropertyErrors = new List<PropertyError>());
        }

        private static void ConvertEmptyStringsToNulls(ImportLinkedSourcesModel model)
        {
            model.ExternalId = GetStringOrNull(model.ExternalId);
            model.ConnectionDetails = GetStringOrNull(model.ConnectionDetails);
            model.SqlDialect = GetStringOrNull(model.SqlDialect);
            model.DefaultSchema = GetStringOrNull(model.DefaultSchema);
            model.Description = GetStringOrNull(model.Description);
        }

        private static bool ValidateNameNotEmpty(ImportLinkedSourcesModel dataObject)
        {
            bool valid = true;

            IPropertyErrors errors = dataObject;
            string name = nameof(dataObject.LinkedSourceName);

            if (String.IsNullOrWhiteSpace(dataObject.LinkedSourceName))
            {
                errors?.SetError(name, name + " cannot be empty", ErrorType.Critical);
                valid = false;
                return valid;
            }
            return valid;
        }

        private static bool ValidateNameIsUnique(ImportLinkedSourcesModel dataObject, BindingList<ImportLinkedSourcesModel> data)
        {
            bool valid = true;
            IPropertyErrors errors = dataObject;
            string name = nameof(dataObject.LinkedSourceName);

            // Both rows of a duplicate pair are flagged, since each counts the other: names "A",
            // "A", "B" mark the first two. The comparison is a case-sensitive string equality, and
            // two null names also count as equal. The check scans the whole list for each row.
            if (data.Count(x => x.LinkedSourceName == dataObject.LinkedSourceName) > 1)
            {
                errors?.SetError(name, name + " is not unique", ErrorType.Critical);
                valid = false;
            }

            return valid;
        }

        private static bool ValidateDatabaseExists(ImportLinkedSourcesModel dataObject)
        {
            bool valid = true;

            IPropertyErrors errors = dataObject;
            string name = nameof(dataObject.SourceDatabaseId);

            // Only positive ids are looked up, so a null, zero or negative SourceDatabaseId passes
            // this check.
            if (dataObject?.SourceDatabaseId != null && dataObject?.SourceDatabaseId > 0
                && !StaticData.UnitOfWork.Database.Exists(dataObject.SourceDatabaseId.Value))
            {
                errors?.SetError(name, name + " does not exist in [databases]", ErrorType.Critical);
                valid = false;
            }

            return valid;
        }
    }
}
