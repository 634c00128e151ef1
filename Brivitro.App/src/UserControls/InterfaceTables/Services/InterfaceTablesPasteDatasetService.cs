/*
 * Turns tab-separated clipboard text into ImportTablesModel rows for dataset objects and validates
 * that each row's ObjectType is the dataset type. GetDataFromClipboard splits the text into lines,
 * drops a leading header row that matches PASTE_TEMPLATE, maps the first nine columns by position
 * and hands any further columns to the base class's custom-field reader. The other clipboard
 * handling is inherited from InterfaceTablesPasteTablesService, with this class's template and an
 * extra object-type check swapped in.
 */
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.App.UserControls.InterfaceTables.Model.Interfaces;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.UserControls.InterfaceTables.Services
{
    public class InterfaceTablesPasteDatasetService : InterfaceTablesPasteTablesService
    {
        /// <summary>
        /// Hides the base template constant, so GetTemplate and header detection here use the
        /// dataset column order: nine fixed columns, with custom fields appended after them.
        /// </summary>
        public new const string PASTE_TEMPLATE = "ExternalId\tTableSchema\tTableName\tObjectType\tObjectSubtype\tDescription\tDefinition\tLocation\tLanguage";

        /// <summary>
        /// Runs the base checks first and stops on their failure. It then applies three checks in
        /// order (empty, uppercase, exact dataset type) and returns at the first failure, so a row
        /// gets at most one ObjectType error from this method.
        /// </summary>
        protected override bool ValidateObjectType(ImportTablesModel dataObject)
        {
            bool valid = base.ValidateObjectType(dataObject);
            if (!valid) return valid;

            IPropertyErrors errors = dataObject;
            var name = nameof(dataObject.ObjectType);

            if (String.IsNullOrWhiteSpace(dataObject.ObjectType))
            {
                errors?.SetError(name, name + " cannot be empty", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                valid = false;
                return valid;
            }

            // Case is checked on its own so that a lowercase value gets a specific message rather
            // than the generic wrong-type error below.
            if (dataObject.ObjectType != dataObject.ObjectType.ToUpper())
            {
                errors?.SetError(name, "Object type must be in uppercase", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                valid = false;
                return valid;
            }

            var expectedObjectType = TypeToString(ObjectType.Dataset);
            if (dataObject.ObjectType != expectedObjectType)
            {
                errors?.SetError(name, name + $" must be of the '{expectedObjectType}' type.", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                valid = false;
            }

            return valid;
        }

        public override string GetTemplate()
        {
            return GetTemplateWithCustomFields(PASTE_TEMPLATE);
        }

        public override List<ImportTablesModel> GetDataFromClipboard(string clipboardText)
        {
            List<ImportTablesModel> result = new List<ImportTablesModel>();

            if (String.IsNullOrEmpty(clipboardText))
            {
                return result;
            }

            var clipboardRows = clipboardText.Split('\n').ToList();
            if (IsFirstRowATemplate(PASTE_TEMPLATE, clipboardRows))
            {
                // Removes the header line so it is not parsed as data; this happens only when the
                // first line matches the template.
                clipboardRows.Remove(clipboardRows.FirstOrDefault());
            }


            foreach (var row in clipboardRows)
            {
                // Splitting on '\r' as well removes the carriage return that Windows line endings
                // leave after the '\n' split: "a\tb\r" becomes ["a", "b", ""].
                string[] splitLine = row.Split('\r', '\t');
                if (!IsEmptyLine(splitLine) && !String.IsNullOrWhiteSpace(row))
                {
                    // Starting at -1 lets each ++index move to the next column before the bounds
                    // check. For a row with three cells, ExternalId, TableSchema and TableName are
                    // read from 0 to 2, and index then climbs from 3 to 8 with every later field
                    // set to null. The model initializer sets each property in order, so the
                    // increments happen in column order.
                    int index = -1;
                    var model = new ImportTablesModel
                    {
                        ExternalId = ++index >= splitLine.Length ? null : ShortenedString(GetStringOrNull(splitLine[index]), 850),
                        TableSchema = ++index >= splitLine.Length ? null : ShortenedString(GetStringOrNull(splitLine[index]), MAX_COLUMN_SIZE_500),
                        TableName = ++index >= splitLine.Length ? null : ShortenedString(splitLine[index], MAX_COLUMN_SIZE_500),
                        ObjectType = ++index >= splitLine.Length ? null : ShortenedString(splitLine[index], MAX_COLUMN_SIZE_100),
                        ObjectSubtype = ++index >= splitLine.Length ? null : ShortenedString(GetStringOrNull(splitLine[index]), MAX_COLUMN_SIZE_100),
                        Description = ++index >= splitLine.Length ? null : GetStringOrNull(splitLine[index]),
                        Definition = ++index >= splitLine.Length ? null : GetStringOrNull(splitLine[index]),
                        Location = ++index >= splitLine.Length ? null : GetStringOrNull(splitLine[index]),
                        Language = ++index >= splitLine.Length ? null : ShortenedString(GetStringOrNull(splitLine[index]), MAX_COLUMN_SIZE_100),
                    };
                    // Index now points at the last fixed column (8) whatever the row's length, so
                    // custom fields are read from the columns after it.
                    ReadCustomFieldsDataFromClipboardData(model, splitLine, index);
                    result.Add(model);
                }
            }
            return result;
        }
    }
}
