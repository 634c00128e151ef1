using System;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Keys of the rows of the repository's configuration table.
    /// </summary>
    public static class ConfigurationKey
    {
        public enum ConfigurationKeyEnum
        {
            HISTORY_OF_CHANGES,
            KillerSwitchForDataProfiling,
            OPEN_IN_PORTAL_PORTAL_URL,
            PORTAL_CONNECTED,
            PORTAL_URL,
            PORTAL_URL_ENABLED,
            SelectKillerSwitchMode
        }

        /// <summary>
        /// The key as it is stored in the configuration table: the member's name.
        /// </summary>
        public static string TypeToString(ConfigurationKeyEnum key)
        {
            return key.ToString();
        }
    }
}
