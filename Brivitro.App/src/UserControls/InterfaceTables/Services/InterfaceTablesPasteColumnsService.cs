/*
 * Turns tab-separated clipboard text into column import rows, checks them against the pasted table
 * and report rows, and inserts them through the shared unit of work. GetDataFromClipboard reads
 * each line in the column order given by the template constants. PrepareDataForSave or
 * ClearDatabaseGuid adjust the rows, and a Validate overload records per-property errors on each
 * row. Save then inserts the rows one by one. The reporting flag, fixed at construction, picks the
 * longer template and makes the parser read three extra external-id fields, which shifts every
 * later column position.
 */
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.App.UserControls.InterfaceTables.Model.Interfaces;
using Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.InterfaceTables.Services
{
    public class InterfaceTablesPasteColumnsService : InterfaceTablesPasteBaseService, IInterfaceTablesPasteColumnsService
    {
        /// <summary>
        /// Chosen once in the constructor. It decides both the template returned by GetTemplate and
        /// whether the parser reads the external-id fields, so the two always stay aligned.
        /// </summary>
        private readonly bool isForReportingImport;

        /// <summary>
        /// Column order must match the order in which GetDataFromClipboard reads fragments. With
        /// this template ObjectSchema is index 0 and Description is index 15.
        /// </summary>
        public const string PASTE_TEMPLATE = "ObjectSchema\tObjectName\tObjectObjectType\tColumnName\tColumnPath\tColumnLevel\tOrdinalPosition\tItemType\tDataType\tDataLength\tNullable\tDefaultValue\tIsIdentity\tIsComputed\tComputedFormula\tDescription";
        /// <summary>
        /// Adds ObjectExternalId at index 0 and ColumnExternalId and ColumnParentExternalId after
        /// ColumnLevel. This shifts Description to index 18 of the 19 standard columns.
        /// </summary>
        public const string PASTE_TEMPLATE_REPORTING = "ObjectExternalId\tObjectSchema\tObjectName\tObjectObjectType\tColumnName\tColumnPath\tColumnLevel\tColumnExternalId\tColumnParentExternalId\tOrdinalPosition\tItemType\tDataType\tDataLength\tNullable\tDefaultValue\tIsIdentity\tIsComputed\tComputedFormula\tDescription";

        public InterfaceTablesPasteColumnsService(bool isForReportingImport)
        {
            this.isForReportingImport = isForReportingImport;
        }

        /// <returns>True if transaction succeeded, false if there was an error</returns>
        public bool Save(List<ImportColumnsModel> data)
        {
            // The first exception from any insert ends the loop and is reported only as a false
            // result. Earlier Insert calls in the loop are not reverted here.
            try
            {
                foreach (ImportColumnsModel dataObject in data)
                {
                    // Each model is cast to the ImportColumns entity before being handed to the
                    // repository.
                    StaticData.UnitOfWork.InterfaceTablesImportColumns.Insert((ImportColumns)dataObject);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets ImportColumnId to 0 on every row and stamps every row with the given database name.
        /// A null list is ignored.
        /// </summary>
        public void PrepareDataForSave(BindingList<ImportColumnsModel> data, string databaseName)
        {
            if (data != null)
            {
                data.ForEach(x =>
                {
                    x.ImportColumnId = 0;
                    x.DatabaseName = databaseName;
                });
            }
        }

        /// <summary>
        /// Clears DatabaseName on every row and leaves all other fields untouched. A null list is
        /// ignored.
        /// </summary>
        public void ClearDatabaseGuid(BindingList<ImportColumnsModel> data)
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
            // The base helper builds the full header from the chosen fixed template plus the
            // custom-field columns.
            if (isForReportingImport)
                return GetTemplateWithCustomFields(PASTE_TEMPLATE_REPORTING);
            else
                return GetTemplateWithCustomFields(PASTE_TEMPLATE);
        }

        public List<ImportColumnsModel> GetDataFromClipboard(String clipboardText)
        {
            List<ImportColumnsModel> data = new List<ImportColumnsModel>();
            // Null or empty clipboard text yields an empty list rather than null.
            if (string.IsNullOrEmpty(clipboardText))
            {
                return data;
            }

            // Lines are split on '\n' only, so Windows text keeps a trailing '\r' on each line.
            // That '\r' is handled by the fragment split below.
            List<String> lines = clipboardText.Split('\n').ToList();
            // A pasted header row that matches the current template is dropped. Removing
            // FirstOrDefault removes the first element.
            if (IsFirstRowATemplate(GetTemplate(), lines))
            {
                lines.Remove(lines.FirstOrDefault());
            }

            foreach (String lineText in lines)
            {
                // Splitting on '\r' as well as '\t' means "a\tb\r" becomes ["a","b",""]. The
                // trailing empty fragment sits beyond the standard columns.
                String[] lineFragments = lineText.Split('\r', '\t');
                // Skips blank lines, such as the empty element left after a final newline.
                if (IsEmptyLine(lineFragments) || string.IsNullOrWhiteSpace(lineText)) // lines splitting is not perfect and sometimes leaves empty data
                {
                    continue;
                }

                // The index starts at -1, and each field pre-increments it, so the first field
                // read takes fragment 0. When the reporting flag is off, the external-id ternaries
                // never evaluate ++i, so positions stay aligned with PASTE_TEMPLATE. A short row
                // leaves the missing trailing fields at their defaults: ColumnLevel 1, Nullable
                // true, IsIdentity and IsComputed false, and null for the rest. ObjectName,
                // ObjectObjectType, ColumnName and ItemType skip GetStringOrNull, so empty cells
                // stay empty strings.
                int i = -1;
                var dataObject = new ImportColumnsModel
                {
                    ObjectExternalId = (isForReportingImport ? ((++i) < lineFragments.Length ? ShortenedString(GetStringOrNull(lineFragments[i]), 850) : null) : null),
                    ObjectSchema = ((++i) < lineFragments.Length ? ShortenedString(GetStringOrNull(lineFragments[i]), MAX_COLUMN_SIZE_500) : null),
                    ObjectName = ((++i) < lineFragments.Length ? ShortenedString(lineFragments[i], MAX_COLUMN_SIZE_500) : null) ,
                    ObjectObjectType = ((++i) < lineFragments.Length ? ShortenedString(lineFragments[i], MAX_COLUMN_SIZE_100) :  null),
                    ColumnName = ((++i) < lineFragments.Length ? ShortenedString(lineFragments[i], MAX_COLUMN_SIZE_500) : null),
                    ColumnPath = ((++i) < lineFragments.Length ? ShortenedString(GetStringOrNull(lineFragments[i]), MAX_COLUMN_SIZE_500): null),
                    ColumnLevel = ((++i) < lineFragments.Length ? GetIntValueOrDefault(lineFragments[i], 1) : 1),
                    ColumnExternalId = (isForReportingImport ? ((++i) < lineFragments.Length ? ShortenedString(GetStringOrNull(lineFragments[i]), 850) : null) : null),
                    ColumnParentExternalId = (isForReportingImport ? ((++i) < lineFragments.Length ? ShortenedString(GetStringOrNull(lineFragments[i]), 850) : null) : null),
                    OrdinalPosition = (++i) >= lineFragments.Length ? default(int?) : GetIntValueOrNull(lineFragments[i]),
                    ItemType = ((++i) < lineFragments.Length ? ShortenedString(lineFragments[i], MAX_COLUMN_SIZE_100) : null),
                    Datatype = ((++i) < lineFragments.Length ? ShortenedString(GetStringOrNull(lineFragments[i]), 250) : null),
                    DataLength = ((++i) < lineFragments.Length ? ShortenedString(GetStringOrNull(lineFragments[i]), 50) : null),
                    Nullable = ((++i) < lineFragments.Length ? GetBoolValueOrDefault(lineFragments[i], true) : true),
                    DefaultValue = ((++i) < lineFragments.Length ? GetStringOrNull(lineFragments[i]) : null),
                    IsIdentity = ((++i) < lineFragments.Length ? GetBoolValueOrDefault(lineFragments[i], false) : false),
                    IsComputed = ((++i) < lineFragments.Length ? GetBoolValueOrDefault(lineFragments[i], false) : false),
                    ComputedFormula = ((++i) < lineFragments.Length ? GetStringOrNull(lineFragments[i]) : null),
                    Description = ((++i) < lineFragments.Length ? GetStringOrNull(lineFragments[i]) : null)
                };
                // Passes the index of the last standard field consumed, so custom-field values are
                // taken from the fragments after it.
                ReadCustomFieldsDataFromClipboardData(dataObject, lineFragments, i);

                data.Add(dataObject);
            }
            return data;
        }

        /// <summary>
        /// Null-tolerant list overload. It is public and static, so other paste services can
        /// normalize column rows too.
        /// </summary>
        public static void ConvertEmptyStringsToNulls(List<ImportColumnsModel> models)
        {
            models?.ForEach(x => ConvertEmptyStringsToNulls(x));
        }

        /// <summary>
        /// Normalizes only the optional text fields, so empty cells compare equal to null in the
        /// lookups below. ObjectName, ObjectObjectType, ColumnName and ItemType are left as they
        /// are, and their validators treat whitespace as empty instead.
        /// </summary>
        private static void ConvertEmptyStringsToNulls(ImportColumnsModel model)
        {
            model.ObjectExternalId = GetStringOrNull(model.ObjectExternalId);
            model.ObjectSchema = GetStringOrNull(model.ObjectSchema);
            model.ColumnPath = GetStringOrNull(model.ColumnPath);
            model.ColumnExternalId = GetStringOrNull(model.ColumnExternalId);
            model.ColumnParentExternalId = GetStringOrNull(model.ColumnParentExternalId);
            model.Datatype = GetStringOrNull(model.Datatype);
            model.DataLength = GetStringOrNull(model.DataLength);
            model.DefaultValue = GetStringOrNull(model.DefaultValue);
            model.ComputedFormula = GetStringOrNull(model.ComputedFormula);
            model.Description = GetStringOrNull(model.Description);
        }

        public bool Validate(BindingList<ImportColumnsModel> data, List<ImportTablesModel> tablesData)
        {
            // Results are combined with &=, so every check runs on every row and all errors are
            // recorded, not just the first.
            var isOk = true;

            // Table rows are normalized first, so an empty schema on a table matches a null
            // ObjectSchema on a column in ValidateObjectName.
            InterfaceTablesPasteTablesService.ConvertEmptyStringsToNulls(tablesData);
            // Errors are cleared first because the validators only add errors and never remove
            // them.
            ClearErrorsBeforeValidation(data);

            foreach (var dataObject in data)
            {
                ConvertEmptyStringsToNulls(dataObject);
                // The whole pasted set is passed in so duplicates across rows can be counted.
                isOk &= ValidateColumnName(dataObject, data.ToList());
                isOk &= ValidateObjectName(dataObject, tablesData);
                isOk &= ValidateItemType(dataObject);
                isOk &= ValidateObjectObjectType(dataObject);
                isOk &= ValidateColumnPath(data, dataObject);
            }


            return isOk;
        }

        /// <summary>
        /// Reporting variant: a column's parent may be a pasted table-like row or a report row, and
        /// it is matched by external id when one is given.
        /// </summary>
        public bool Validate(BindingList<ImportColumnsModel> data, List<ImportTablesModel> tablesData, List<ImportReportsModel> reportsData)
        {
            var isOk = true;

            InterfaceTablesPasteTablesService.ConvertEmptyStringsToNulls(tablesData);
            InterfaceTablesPasteReportsService.ConvertEmptyStringsToNulls(reportsData);
            ClearErrorsBeforeValidation(data);

            foreach (var dataObject in data)
            {
                ConvertEmptyStringsToNulls(dataObject);
                isOk &= ValidateColumnName(dataObject, data.ToList());
                isOk &= ValidateObjectNameForReporting(dataObject, tablesData, reportsData);
                isOk &= ValidateItemType(dataObject);
                isOk &= ValidateObjectObjectType(dataObject);
                isOk &= ValidateColumnPath(data, dataObject);
            }


            return isOk;
        }

        private static bool ValidateColumnName(ImportColumnsModel dataObject, List<ImportColumnsModel> columns)
        {
            bool isOk = true;
            var ise = dataObject as IPropertyErrors;
            var propertyName = nameof(dataObject.ColumnName);
            // A missing name fails at once, so no duplicate check runs on an empty name.
            if (string.IsNullOrWhiteSpace(dataObject.ColumnName))
            {
                ise?.SetError(propertyName, $"{propertyName} cannot be empty", ErrorType.Critical);
                isOk = false;
                return isOk;
            }

            // The count includes the row itself, hence > 1. Every row of a duplicated group gets
            // the error. External ids are not part of the key.
            if (columns.Count(x => x.ObjectSchema == dataObject.ObjectSchema && x.ObjectName == dataObject.ObjectName && x.ObjectObjectType == dataObject.ObjectObjectType
                && x.ColumnName == dataObject.ColumnName && x.ColumnPath == dataObject.ColumnPath) > 1)
            {
                ise?.SetError(propertyName, $"Duplicated column", ErrorType.Critical);
                isOk = false;
            }

            return isOk;
        }

        public void ClearErrorsBeforeValidation(BindingList<ImportColumnsModel> data)
        {
            data.ForEach(x =>
            {
                // Replaces the list instead of clearing it, dropping any errors left from a
                // previous run.
                x.PropertyErrors = new List<PropertyError>();
            });
        }

        private static bool ValidateObjectName(ImportColumnsModel dataObject, List<ImportTablesModel> tablesData)
        {
            bool isOk = true;
            var ise = dataObject as IPropertyErrors;
            var propertyName = nameof(dataObject.ObjectName);
            // An empty name returns before the lookup, so only one error is recorded for it.
            if (string.IsNullOrWhiteSpace(dataObject.ObjectName))
            {
                ise?.SetError(propertyName, $"{propertyName} cannot be empty", ErrorType.Critical);
                isOk = false;
                return isOk;
            }

            // The parent must be a pasted table row with equal schema, name and object type. The
            // strings are compared with ==, which is exact and case-sensitive.
            if (!tablesData.Any(x => x.TableSchema == dataObject.ObjectSchema && x.TableName == dataObject.ObjectName && x.ObjectType == dataObject.ObjectObjectType))
            {
                ise?.SetError(propertyName, $"Column indicates not existing object", ErrorType.Critical);
                isOk = false;
            }

            return isOk;
        }

        private static bool ValidateObjectNameForReporting(ImportColumnsModel dataObject, List<ImportTablesModel> datasetsData,
            List<ImportReportsModel> reportsData)
        {
            bool isOk = true;
            var ise = dataObject as IPropertyErrors;
            var propertyName = nameof(dataObject.ObjectName);
            if (string.IsNullOrWhiteSpace(dataObject.ObjectName))
            {
                ise?.SetError(propertyName, $"{propertyName} cannot be empty", ErrorType.Critical);
                isOk = false;
                return isOk;
            }

            // A row without ObjectExternalId must match by name, schema and type an object that
            // also has no external id. A row with one must match an object's ExternalId and type,
            // and the names are ignored.
            var linkIsCorrect = datasetsData.Any(x => string.IsNullOrWhiteSpace(dataObject.ObjectExternalId) ?
                         x.TableName == dataObject.ObjectName && x.TableSchema == dataObject.ObjectSchema &&
                         x.ObjectType == dataObject.ObjectObjectType && string.IsNullOrWhiteSpace(x.ExternalId) :
                         (x.ExternalId == dataObject.ObjectExternalId && x.ObjectType == dataObject.ObjectObjectType));
            // A match among the report rows is just as acceptable as a dataset match.
            linkIsCorrect |= reportsData.Any(x => string.IsNullOrWhiteSpace(dataObject.ObjectExternalId) ?
                                    x.ReportName == dataObject.ObjectName && x.ReportSchema == dataObject.ObjectSchema &&
                                    x.ObjectType == dataObject.ObjectObjectType && string.IsNullOrWhiteSpace(x.ExternalId) :
                                    (x.ExternalId == dataObject.ObjectExternalId && x.ObjectType == dataObject.ObjectObjectType));
            if (!linkIsCorrect)
            {
                ise?.SetError(propertyName, $"Column indicates not existing object", ErrorType.Critical);
                isOk = false;
            }

            return isOk;
        }

        private static bool ValidateItemType(ImportColumnsModel dataObject)
        {
            bool isOk = true;
            var ise = dataObject as IPropertyErrors;
            var propertyName = nameof(dataObject.ItemType);
            if (string.IsNullOrWhiteSpace(dataObject.ItemType))
            {
                ise?.SetError(propertyName, $"{propertyName} cannot be empty", ErrorType.Critical);
                isOk = false;
                return isOk;
            }

            // Rejects mixed case before parsing; for example "column" fails here even if its
            // uppercase form would be valid.
            if (dataObject.ItemType != dataObject.ItemType.ToUpper())
            {
                ise?.SetError(propertyName, $"Item type must be in uppercase", ErrorType.Critical);
                isOk = false;
                return isOk;
            }

            // The item type is parsed as a subtype of the Column object type. Any result that is
            // not in ColumnSubtypes is rejected.
            var type = SharedObjectTypeEnum.ObjectType.Column;
            SharedObjectSubtypeEnum.ObjectSubtype? sot =
                SharedObjectSubtypeEnum.StringToType(type, dataObject.ItemType);
            if (!SharedObjectSubtypeEnum.ColumnSubtypes.Any(x => x == sot))
            {
                ise?.SetError(propertyName, $"The '{dataObject.ItemType}' is not a proper item type value", ErrorType.Critical);
                isOk = false;
            }

            return isOk;
        }

        private static bool ValidateObjectObjectType(ImportColumnsModel dataObject)
        {
            bool isOk = true;
            var ise = dataObject as IPropertyErrors;
            var propertyName = nameof(dataObject.ObjectObjectType);
            if (string.IsNullOrWhiteSpace(dataObject.ObjectObjectType))
            {
                ise?.SetError(propertyName, $"{propertyName} cannot be empty", ErrorType.Critical);
                isOk = false;
                return isOk;
            }

            // Same uppercase rule as ItemType, checked before parsing the value.
            if (dataObject.ObjectObjectType != dataObject.ObjectObjectType.ToUpper())
            {
                ise?.SetError(propertyName, $"{propertyName} must be in uppercase", ErrorType.Critical);
                isOk = false;
                return isOk;
            }

            // The value must parse to a known object type.
            if (!SharedObjectTypeEnum.StringToType(dataObject.ObjectObjectType).HasValue)
            {
                ise?.SetError(propertyName, $"{propertyName} is invalid", ErrorType.Critical);
                isOk = false;
                return isOk;
            }

            return isOk;
        }

        private static bool ValidateColumnPath(BindingList<ImportColumnsModel> data, ImportColumnsModel dataObject)
        {
            // An empty path means a top-level column, which needs no parent.
            if (string.IsNullOrWhiteSpace(dataObject.ColumnPath))
            {
                return true;
            }

            // The path must name a parent row in the same object. For a top-level parent, the path
            // equals the parent's ColumnName. For a nested parent, it equals the parent's
            // ColumnPath + "." + ColumnName; for example, parent path "address" with name "street"
            // matches child path "address.street".
            bool correct = false;
            if (string.IsNullOrWhiteSpace(dataObject.ColumnExternalId) && string.IsNullOrWhiteSpace(dataObject.ObjectExternalId))
            {
                // No external ids: the parent must also have none and is found by schema, name and
                // type.
                correct = data.Any(x => string.IsNullOrWhiteSpace(x.ObjectExternalId)
                                        && string.IsNullOrWhiteSpace(x.ColumnExternalId)
                                        && x.ObjectSchema == dataObject.ObjectSchema
                                        && x.ObjectName == dataObject.ObjectName
                                        && x.ObjectObjectType == dataObject.ObjectObjectType
                                        && (x.ColumnName == dataObject.ColumnPath || x.ColumnPath + "." + x.ColumnName == dataObject.ColumnPath));
            }
            else if (!string.IsNullOrEmpty(dataObject.ColumnExternalId) && !string.IsNullOrEmpty(dataObject.ObjectExternalId))
            {
                // Both ids present: any row with the same ObjectExternalId and a matching name or
                // path counts as the parent.
                correct = data.Any(x => x.ObjectExternalId == dataObject.ObjectExternalId &&
                                       (x.ColumnName == dataObject.ColumnPath || x.ColumnPath + "." + x.ColumnName == dataObject.ColumnPath));
            }
            else if (string.IsNullOrEmpty(dataObject.ColumnExternalId) && !string.IsNullOrEmpty(dataObject.ObjectExternalId))
            {
                // Only the object id present: the parent must share that id and the object type.
                correct = data.Any(x => string.IsNullOrWhiteSpace(dataObject.ColumnExternalId)
                                        && x.ObjectExternalId == dataObject.ObjectExternalId
                                        && x.ObjectObjectType == dataObject.ObjectObjectType
                                        && (x.ColumnName == dataObject.ColumnPath || x.ColumnPath + "." + x.ColumnName == dataObject.ColumnPath));
            }
            else if (!string.IsNullOrEmpty(dataObject.ColumnExternalId) && string.IsNullOrEmpty(dataObject.ObjectExternalId))
            {
                // Only the column id present: the parent must have no object id and is found by
                // schema, name and type.
                correct = data.Any(x => string.IsNullOrWhiteSpace(x.ObjectExternalId)
                                        && x.ObjectSchema == dataObject.ObjectSchema
                                        && x.ObjectName == dataObject.ObjectName
                                        && x.ObjectObjectType == dataObject.ObjectObjectType
                                        && (x.ColumnName == dataObject.ColumnPath || x.ColumnPath + "." + x.ColumnName == dataObject.ColumnPath));
            }

            // No branch matched, or no parent was found, so the error is attached to ColumnPath.
            if (!correct)
            {
                (dataObject as IPropertyErrors)?.SetError(nameof(ImportColumnsModel.ColumnPath), "Invalid value of the " +
                                                                                                nameof(ImportColumnsModel.ColumnPath) + ".",
                    ErrorType.Critical);
                return false;
            }


            return true;
        }
    }
}
