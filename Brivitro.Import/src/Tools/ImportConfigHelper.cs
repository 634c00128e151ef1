/*
 * Reads import settings from ImportSettings.json in the application base directory, loading the
 * file once and caching it in a static field for later calls. Each getter looks up one key named
 * by the constants and returns null or false when the setting is missing or unusable. The Azure
 * and Salesforce client ids are passed through SimpleAES.DecryptString. The Oracle values are
 * parsed as a number and a flag, and the Tableau values are returned as stored text.
 */
using System;
using Brivitro.Settings.Cryptography;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.Json;

namespace Brivitro.Import.Tools
{
    public class ImportConfigHelper
    {
        private static IConfigurationRoot config;

        public const string AZURE_CLIENT_ID = "AzureClientId";
        public const string SALESFORCE_CLIENT_ID = "SalesforceClientId";
        public const string ORACLE_MAX_PROCEDURE_NUMBER = "OracleMaxProcedureNumber";
        public const string ARE_ORACLE_PACKAGES_PARSED = "AreOraclePackagesParsed";
        public const string TABLEAU_HYPER_SERVER_DOWNLOAD_URL = "TableauHyperServerDownloadURL";
        public const string TABLEAU_HYPER_SERVER_PATH = "TableauHyperServerPath";

        public static IConfigurationRoot GetConfig
        {
            get
            {
                if (config == null)
                {
                    // The JSON file is added as required, so a missing ImportSettings.json makes
                    // Build throw. The field then stays null, and the next call tries to load the
                    // file again.
                    config = new ConfigurationBuilder().SetBasePath(AppDomain.CurrentDomain.BaseDirectory)
                        .AddJsonFile("ImportSettings.json").Build();
                }

                return config;
            }
        }

        /// <summary>
        /// Gets the azure client identifier configuration value.
        /// </summary>
        /// <returns>
        /// Config value ApiKey
        /// </returns>
        public static string GetAzureClientIdConfigValue()
        {
            string apiKey = null;
            var config = GetConfig;
            // A missing or blank value returns null without decrypting. A failure to load or
            // decrypt reaches the caller, unlike in the Salesforce getter.
            if (!string.IsNullOrWhiteSpace(config[AZURE_CLIENT_ID]))
            {
                var simpleAES = new SimpleAES();
                apiKey = simpleAES.DecryptString(config[AZURE_CLIENT_ID]);
            };
            return apiKey;
        }
        /// <summary>
        /// Gets the salesforce client identifier configuration value.
        /// </summary>
        /// <returns>
        /// Config value ApiKey
        /// </returns>
        public static string GetSalesforceClientIdConfigValue()
        {
            string apiKey = null;
            // Any exception, whether from loading the settings file or from decrypting, is
            // swallowed and the method returns null. Callers therefore cannot tell a bad value
            // from an absent one.
            try
            {
                var config = GetConfig;
                if (!string.IsNullOrWhiteSpace(config[SALESFORCE_CLIENT_ID]))
                {
                    var simpleAES = new SimpleAES();
                    apiKey = simpleAES.DecryptString(config[SALESFORCE_CLIENT_ID]);
                }
            }
            catch
            {
                //ignore
            };
            return apiKey;
        }

        /// <summary>
        /// Gets the oracle max procedure number configuration value.
        /// </summary>
        /// <returns>
        /// Config value Count
        /// </returns>
        public static int? GetOracleMaxProcedureNumberNumberConfigValue()
        {
            int? count = null;
            var config = GetConfig;
            // Only a positive integer counts: "25" returns 25, while "0", "-3", "abc" or a missing
            // key all return null.
            if (config[ORACLE_MAX_PROCEDURE_NUMBER] != null && int.TryParse(config[ORACLE_MAX_PROCEDURE_NUMBER], out int number) && number > 0)
            {
                count = number;
            }
            return count;
        }

        public static bool GetAreOraclePackagesParsedConfigValue()
        {
            var areParsed = false;
            var config = GetConfig;
            // bool.TryParse accepts "true" or "false" in any letter case. Text that does not
            // parse, a missing key and "false" all leave the result false.
            if (config[ARE_ORACLE_PACKAGES_PARSED] != null && bool.TryParse(config[ARE_ORACLE_PACKAGES_PARSED], out bool parsed))
            {
                if (parsed)
                {
                    areParsed = parsed;
                }
            }
            return areParsed;
        }


        /// <summary>
        /// Gets the Tableau Hyper Server Download URL configuration value.
        /// </summary>
        /// <returns>
        /// Config value Url
        /// </returns>
        public static string GetTableauHyperServerDownloadURL()
        {
            string url = null;
            var config = GetConfig;
            // A value made only of whitespace counts as absent and gives null, while any other
            // value is returned unchanged.
            if (!string.IsNullOrWhiteSpace(config[TABLEAU_HYPER_SERVER_DOWNLOAD_URL]))
            {
                url = config[TABLEAU_HYPER_SERVER_DOWNLOAD_URL];
            };
            return url;
        }

        /// <summary>
        /// Gets the Tableau Hyper Server local folder path configuration value.
        /// </summary>
        /// <returns>
        /// Config value path
        /// </returns>
        public static string GetTableauHyperServerFolderPath()
        {
            string path = null;
            var config = GetConfig;
            if (!string.IsNullOrWhiteSpace(config[TABLEAU_HYPER_SERVER_DOWNLOAD_URL]))
            {
                path = config[TABLEAU_HYPER_SERVER_PATH];
            };
            return path;
        }
    }
}
