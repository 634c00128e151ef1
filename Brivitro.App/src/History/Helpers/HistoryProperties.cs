/*
 * Names the history storage tables and fields, and the product tag, used when recording change
 * history. It also exposes whether history saving is switched on, derived from a configuration
 * entry the caller must assign.
 */
using Brivitro.App.DataProfiling.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.History.Helpers
{
    public static class HistoryProperties
    {
        public const string TABLES_TABLE_NAME = "tables";
        public const string COLUMNS_TABLE_NAME = "columns";
        public const string TERMS_TABLE_NAME = "glossary_terms";
        public const string PROCEDURES_TABLE_NAME = "procedures";
        public const string PARAMETERS_TABLE_NAME = "parameters";
        public const string TRIGGERS_TABLE_NAME = "triggers";
        public const string DATABASE_TABLE_NAME = "databases";
        public const string TABLE_RELATIONS_TABLE_NAME = "table_relations";
        public const string UNIQUE_CONSTRAINS_TABLE_NAME = "unique_constraints";
        public const string LOOKUPS_TABLE_NAME = "lookups";
        public const string LOOKUPS_VALUES_TABLE_NAME = "lookups_values";
        public const string REPORTS_TABLE_NAME = "reports";
        public const string DOMAINS_TABLE_NAME = "domains";
        public const string AREAS_TABLE_NAME = "areas";
        public const string TITLE_FIELD = "title";
        public const string DESCRIPTION_FIELD = "description";
        public const string TITLE_LINK_FIELD = "objectnode";
        public const string PRODUCT = "DESKTOP";
        /// <summary>
        /// Must be assigned before SavingEnabled means anything. A null model passes a null value
        /// to GetEnumValue.
        /// </summary>
        public static Brivitro.Repository.EntityFrameworkModel.Models.Configuration HistoryConfigurationModel { get; set; }
        public static ConfigurationKillerSwitchEnum.EnabledNoSaveEnum? KillerSwitchModeEnum => ConfigurationKillerSwitchEnum.GetEnumValue(HistoryConfigurationModel?.Value);
        /// <summary>
        /// True only for the ENABLED mode. A null mode, or any other mode such as one that is
        /// enabled without saving, gives false.
        /// </summary>
        public static bool SavingEnabled => KillerSwitchModeEnum == ConfigurationKillerSwitchEnum.EnabledNoSaveEnum.ENABLED;
    }
}
