/*
 * Decides whether classification custom fields on a column switch off distribution or values
 * profiling, and records the result on the column objects. Callers first build the list of
 * classificator fields, either from the shared unit of work or from classificators they supply,
 * and pass it to the checks. Each check splits a column's classificator field values on commas and
 * intersects them with that field's disabled-value lists. A match sets the blocking flags. For
 * navigation objects, BlockColumn and UnblockColumn also keep the blocking title, value,
 * ProfileCheckbox and ExactCompletion in step.
 */
using Brivitro.App.DataProfiling.Models;
using Brivitro.App.Tools.CustomFields;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Model.Data.Classificator;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.DataProfiling.Tools
{
    internal static class ClassificationDisablingColumnsHelper
    {
        /// <summary>
        /// Both checks treat a custom field as a classification field only when its
        /// CustomFieldClassId equals this value.
        /// </summary>
        private const int ClassificatorCustomFieldClassId = 5;

        /// <summary>
        /// Sets IsDisabledByClassification on each profiled column, using only the
        /// distribution-disabled lists. Any null argument makes it a no-op, and a column with no
        /// non-empty classificator field values keeps whatever flag it already had.
        /// </summary>
        public static void CheckIsDisabledInClassification(List<ColumnProfiledDataObject> columnProfiledDataObjects, List<ClassificatorCustomField> classificatorCustomFields, CustomFieldsSupport customFieldsSupport)
        {
            if (columnProfiledDataObjects == null || classificatorCustomFields == null || customFieldsSupport == null)
                return;

            foreach (var column in columnProfiledDataObjects)
            {
                // Custom field values are read per column through a fresh container built from the
                // column id.
                var customFieldContainer = new CustomFieldContainer(SharedObjectTypeEnum.ObjectType.Column, column.ColumnId, customFieldsSupport);
                customFieldContainer.RetrieveCustomFields(column);

                if (customFieldContainer?.CustomFieldsData == null)
                    continue;

                var classificatorCustomFieldsWithData = customFieldContainer
                    ?.CustomFieldsData?.Where(x =>
                        x.CustomField.CustomFieldClassId == ClassificatorCustomFieldClassId);

                foreach (var customField in classificatorCustomFieldsWithData)
                {
                    if (string.IsNullOrEmpty(customField?.FieldValue))
                        continue;

                    // A value whose field has no entry in classificatorCustomFields is skipped, so
                    // it neither sets nor clears the flag.
                    var classificatorField = classificatorCustomFields?.FirstOrDefault(x => x?.Id == customField?.CustomField?.CustomFieldId);

                    if (classificatorField == null)
                        continue;

                    // Example: FieldValue "PII, HR" becomes "PII" and "HR" after the split and
                    // trim, and if the disabled list holds "PII" the intersection is non-empty, so
                    // containsValue is true.
                    bool containsValue = classificatorField?.ProfilingDistributionDisabledSplitted?.Intersect(customField?.FieldValue?.Split(',')?.Select(customField => customField?.Trim()))?.Any() == true;

                    // The first match wins and stops the scan. A non-matching field sets false,
                    // but a later match still overrides it, so the flag ends true whenever any
                    // field matches.
                    if (containsValue)
                    {
                        column.IsDisabledByClassification = true;
                        break;
                    }
                    else
                    {
                        column.IsDisabledByClassification = false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the navigation-object check once per disabled type, so distribution and values
        /// blocking are decided independently. BlockColumn clears ProfileCheckbox only after both
        /// have been blocked.
        /// </summary>
        public static void CheckProfilingDistributionOrValuesIsDisabledInClassification(ColumnNavigationObject columnNavigationObject, List<ClassificatorCustomField> classificatorCustomFields)
        {
            CheckIsDisabledInClassification(columnNavigationObject, classificatorCustomFields, ProfilingDisabledType.ProfilingDistributionDisabled);
            CheckIsDisabledInClassification(columnNavigationObject, classificatorCustomFields, ProfilingDisabledType.ProfilingValuesDisabled);
        }

        /// <summary>
        /// The flag isAnyCustomFieldClassificatorCustomNull records that some classificator field
        /// did not block: its value was empty, it was missing from the list, or there was no
        /// overlap. A match clears the flag and ends the loop, leaving the column blocked.
        /// Otherwise, once any such field has been seen, the column is unblocked. With no
        /// classificator fields at all, the flag stays false and the column's existing state is
        /// left untouched.
        /// </summary>
        public static void CheckIsDisabledInClassification(ColumnNavigationObject columnNavigationObject, List<ClassificatorCustomField> classificatorCustomFields, ProfilingDisabledType profilingDisabledType)
        {
            if (columnNavigationObject?.CustomFields?.CustomFieldsData == null
                || classificatorCustomFields == null)
                return;

            var classificatorCustomFieldsWithData = columnNavigationObject?.CustomFields
                ?.CustomFieldsData?.Where(x => x?.CustomField?.CustomFieldClassId == ClassificatorCustomFieldClassId);

            bool isAnyCustomFieldClassificatorCustomNull = false;
            foreach (var customField in classificatorCustomFieldsWithData)
            {
                if (string.IsNullOrEmpty(customField?.FieldValue))
                {
                    isAnyCustomFieldClassificatorCustomNull = true;
                    continue;
                }

                var classificatorCustomField = classificatorCustomFields?.FirstOrDefault(cf => cf.Id == customField?.CustomField?.CustomFieldId);

                if (classificatorCustomField == null)
                {
                    isAnyCustomFieldClassificatorCustomNull = true;
                    continue;
                }

                bool containsValue = false;

                // Values are split on commas and trimmed before comparison, so "PII, HR" is
                // matched as "PII" and "HR".
                var customFieldToProfiling = customField?.FieldValue?.Split(',')?.Select(customField => customField?.Trim());

                // Any other profilingDisabledType leaves containsValue false.
                switch (profilingDisabledType)
                {
                    case ProfilingDisabledType.ProfilingDistributionDisabled:
                        containsValue = classificatorCustomField?.ProfilingDistributionDisabledSplitted?.Intersect(customFieldToProfiling)?.Any() == true;
                        break;
                    case ProfilingDisabledType.ProfilingValuesDisabled:
                        containsValue = classificatorCustomField?.ProfilingValuesDisabledSplitted?.Intersect(customFieldToProfiling)?.Any() == true;
                        break;
                }

                if (containsValue)
                {
                    BlockColumn(columnNavigationObject, customField, classificatorCustomField, profilingDisabledType);
                    isAnyCustomFieldClassificatorCustomNull = false;
                    break;
                }
                else
                {
                    isAnyCustomFieldClassificatorCustomNull = true;
                }
            }

            if (!isAnyCustomFieldClassificatorCustomNull)
                return;

            UnblockColumn(columnNavigationObject, profilingDisabledType);
        }

        /// <summary>
        /// Stores the matched field's title and raw value so the blocking reason can be shown, and
        /// always resets ExactCompletion to 0.
        /// </summary>
        private static void BlockColumn(ColumnNavigationObject columnNavigationObject, CustomFieldDefinition customField, ClassificatorCustomField classificatorCustomField, ProfilingDisabledType profilingDisabledType)
        {
            if (columnNavigationObject == null)
                return;

            switch (profilingDisabledType)
            {
                case ProfilingDisabledType.ProfilingDistributionDisabled:
                    columnNavigationObject.DistributionProfilingIsDisabledByClassification = true;
                    columnNavigationObject.DistributionProfilingBlockingCustomFieldTitle = classificatorCustomField?.Title;
                    columnNavigationObject.DistributionProfilingBlockingCustomFieldValue = customField?.FieldValue;
                    break;
                case ProfilingDisabledType.ProfilingValuesDisabled:
                    columnNavigationObject.ValuesProfilingIsDisabledByClassification = true;
                    columnNavigationObject.ValuesProfilingBlockingCustomFieldTitle = classificatorCustomField?.Title;
                    columnNavigationObject.ValuesProfilingBlockingCustomFieldValue = customField?.FieldValue;
                    break;
            }

            // Profiling is switched off for the column only when both kinds are blocked. One
            // blocked kind leaves ProfileCheckbox as it was.
            if (columnNavigationObject.DistributionProfilingIsDisabledByClassification
                && columnNavigationObject.ValuesProfilingIsDisabledByClassification)
                columnNavigationObject.ProfileCheckbox = false;

            columnNavigationObject.ExactCompletion = 0;
        }

        private static void UnblockColumn(ColumnNavigationObject columnNavigationObject, ProfilingDisabledType profilingDisabledType)
        {
            // This requires Column because the completion value below reads its ProfilingDate.
            if (columnNavigationObject?.Column == null)
                return;

            switch (profilingDisabledType)
            {
                case ProfilingDisabledType.ProfilingDistributionDisabled:
                    columnNavigationObject.DistributionProfilingIsDisabledByClassification = false;
                    columnNavigationObject.DistributionProfilingBlockingCustomFieldTitle = string.Empty;
                    columnNavigationObject.DistributionProfilingBlockingCustomFieldValue = string.Empty;
                    break;
                case ProfilingDisabledType.ProfilingValuesDisabled:
                    columnNavigationObject.ValuesProfilingIsDisabledByClassification = false;
                    columnNavigationObject.ValuesProfilingBlockingCustomFieldTitle = string.Empty;
                    columnNavigationObject.ValuesProfilingBlockingCustomFieldValue = string.Empty;
                    break;
            }

            // Completion goes back to 100 when the column already has a profiling date, otherwise
            // 0.
            columnNavigationObject.ExactCompletion = columnNavigationObject?.Column?.ProfilingDate != null ? 100 : 0;
        }

        /// <summary>
        /// Collects, from every classificator in the shared unit of work, the fields marked
        /// IsClassificatorCustomFieldClass. The result is a new list, empty when nothing matches.
        /// </summary>
        public static List<ClassificatorCustomField> ReturnClassificatorFields()
        {
            var classificators = StaticData.UnitOfWork.Classificator.GetClassificators();

            List<ClassificatorCustomField> classificatorCustomFields = new List<ClassificatorCustomField>();
            foreach (var classificator in classificators)
            {
                var fields = classificator?.Fields?.Where(x => x.IsClassificatorCustomFieldClass);
                classificatorCustomFields?.AddRange(fields);
            }

            return classificatorCustomFields;
        }

        /// <summary>
        /// Applies the same filter to classificators supplied by the caller instead of loading them
        /// from the unit of work.
        /// </summary>
        public static List<ClassificatorCustomField> ReturnClassificatorFields(IEnumerable<ClassificatorModel> classificators)
        {
            List<ClassificatorCustomField> classificatorCustomFields = new List<ClassificatorCustomField>();
            foreach (var classificator in classificators)
            {
                var fields = classificator?.Fields?.Where(x => x.IsClassificatorCustomFieldClass);
                classificatorCustomFields?.AddRange(fields);
            }

            return classificatorCustomFields;
        }
    }
}
