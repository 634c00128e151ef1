/*
 * Writes Azure authentication settings as indented JSON with enum names and reads them back.
 * Saving drops a non-advanced interactive client ID equal to the configured default and can blank
 * the service-principal secret; loading restores the configured client ID and takes the secret
 * from a separate password argument.
 */
using Brivitro.Import.ConnectionHelpers.AzureAuthentication;
using Brivitro.Import.Tools;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Brivitro.Import.Helpers.AzureAuthentication
{
    public static class AzureAuthenticationSettingsHelper
    {
        public static string SaveToJSON(AzureAuthenticationSettings settings, bool ignorePassword = false)
        {
            // A custom client ID kept under advanced settings is saved as is; only the default one
            // is removed.
            if (settings.InteractiveAuthenticationSettings != null
                && !settings.InteractiveAuthenticationSettings.AdvancedSettings
                && settings.InteractiveAuthenticationSettings.ClientId == ImportConfigHelper.GetAzureClientIdConfigValue())
            {
                settings.InteractiveAuthenticationSettings.ClientId = null;
            }

            // The JSON then holds an empty ClientSecret instead of the real one.
            if (ignorePassword && settings.ServicePrincipalAuthenticationSettings != null)
            {
                settings.ServicePrincipalAuthenticationSettings.ClientSecret = string.Empty;
                
            }
            var options = new JsonSerializerOptions
            {
                Converters = { new JsonStringEnumConverter() },
                WriteIndented = true
            };
            return JsonSerializer.Serialize(settings, options);
        }
        public static AzureAuthenticationSettings LoadFromJSON(string settings, string password = "")
        {
            try
            {
                var options = new JsonSerializerOptions
                {
                    Converters = { new JsonStringEnumConverter() },
                    WriteIndented = true
                };
                var result = JsonSerializer.Deserialize<AzureAuthenticationSettings>(settings, options);
                if (result.InteractiveAuthenticationSettings != null
                    && !result.InteractiveAuthenticationSettings.AdvancedSettings)
                {
                    result.InteractiveAuthenticationSettings.ClientId = ImportConfigHelper.GetAzureClientIdConfigValue();
                }

                // An empty or omitted password leaves the secret as deserialized, which is the
                // empty string if it was saved with ignorePassword.
                if (result.ServicePrincipalAuthenticationSettings != null
                    && !string.IsNullOrEmpty(password))
                {
                    result.ServicePrincipalAuthenticationSettings.ClientSecret = password;
                }

                return result;
            }
            catch
            {
                // Any failure, such as malformed JSON, a null string, or JSON "null" leading to a
                // null result, gives fresh default settings instead of an exception.
                return new AzureAuthenticationSettings();
            }
        }
    }
}
