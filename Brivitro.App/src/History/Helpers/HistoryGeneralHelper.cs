using Brivitro.Shared.Enums;

namespace Brivitro.App.History.Helpers
{
    /// <summary>
    /// Rules shared by the history services: whether history is saved at all (the repository's
    /// kill-switch setting), which repository table an object type's history names, and whether a
    /// value changed.
    /// </summary>
    public static class HistoryGeneralHelper
    {
        /// <summary>
        /// Keeps the repository's history setting (kill-switch mode) for HistoryProperties.
        /// </summary>
        public static void SetSelectKillerSwitchMode(Brivitro.Repository.EntityFrameworkModel.Models.Configuration configuration)
        {
            HistoryProperties.HistoryConfigurationModel = configuration;
        }

        /// <summary>
        /// True when nothing is written: saving is off, there is no object or nothing to save, or
        /// the type keeps no history.
        /// </summary>
        public static bool CheckIfHistoryCannotBeSaved(int? databaseId, int? objectId, bool anythingToSave, SharedObjectTypeEnum.ObjectType? objectType)
        {
            return !HistoryProperties.SavingEnabled
                || objectId == null
                || objectId < 0
                || !anythingToSave
                || (databaseId == null && !SharedObjectTypeEnum.IsLinkableContainer(objectType))
                || objectType.TypeDoesNotSupportHistory();
        }

        /// <summary>
        /// The repository table the history rows of an object type name; null for a type without
        /// history.
        /// </summary>
        public static string GetObjectTableInRepositoryByObjectType(SharedObjectTypeEnum.ObjectType? objectType)
        {
            if (objectType == null)
            {
                return null;
            }
            if (SharedObjectTypeEnum.IsTableLikeObject(objectType))
            {
                return HistoryProperties.TABLES_TABLE_NAME;
            }
            if (SharedObjectTypeEnum.IsProcedureLikeObject(objectType))
            {
                return HistoryProperties.PROCEDURES_TABLE_NAME;
            }
            if (SharedObjectTypeEnum.IsReportLikeObject(objectType))
            {
                return HistoryProperties.REPORTS_TABLE_NAME;
            }
            switch (objectType.Value)
            {
                case SharedObjectTypeEnum.ObjectType.Column:
                    return HistoryProperties.COLUMNS_TABLE_NAME;
                case SharedObjectTypeEnum.ObjectType.Term:
                    return HistoryProperties.TERMS_TABLE_NAME;
                case SharedObjectTypeEnum.ObjectType.Parameter:
                    return HistoryProperties.PARAMETERS_TABLE_NAME;
                case SharedObjectTypeEnum.ObjectType.Trigger:
                    return HistoryProperties.TRIGGERS_TABLE_NAME;
                case SharedObjectTypeEnum.ObjectType.Database:
                    return HistoryProperties.DATABASE_TABLE_NAME;
                case SharedObjectTypeEnum.ObjectType.ForeignKey:
                    return HistoryProperties.TABLE_RELATIONS_TABLE_NAME;
                case SharedObjectTypeEnum.ObjectType.Key:
                    return HistoryProperties.UNIQUE_CONSTRAINS_TABLE_NAME;
                case SharedObjectTypeEnum.ObjectType.Lookup:
                    return HistoryProperties.LOOKUPS_TABLE_NAME;
                case SharedObjectTypeEnum.ObjectType.LookupValue:
                    return HistoryProperties.LOOKUPS_VALUES_TABLE_NAME;
                case SharedObjectTypeEnum.ObjectType.Domain:
                    return HistoryProperties.DOMAINS_TABLE_NAME;
                case SharedObjectTypeEnum.ObjectType.Area:
                    return HistoryProperties.AREAS_TABLE_NAME;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Whether two values differ; null and empty text count as the same value.
        /// </summary>
        public static bool CheckIfValuesDifferent(string newValue, string oldValue)
        {
            return (newValue ?? string.Empty) != (oldValue ?? string.Empty);
        }

        /// <summary>
        /// Whether a grid field keeps no history: only the title, the description and custom
        /// fields (field1, field2 ...) do.
        /// </summary>
        public static bool IsNotFieldForHistory(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                return true;
            }
            string name = fieldName.ToLowerInvariant();
            return name != HistoryProperties.TITLE_FIELD
                && name != HistoryProperties.DESCRIPTION_FIELD
                && !Brivitro.Model.Data.Common.CustomFields.CustomFieldsData.IsFieldName(name);
        }
    }
}
