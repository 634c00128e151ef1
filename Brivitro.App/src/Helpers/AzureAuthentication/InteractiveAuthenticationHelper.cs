/*
 * Small checks that tell, from stored connection settings, whether a source signs in
 * interactively: Azure settings JSON, a Snowflake auth method string, or Salesforce parameters.
 */
using Brivitro.Import.Enums;
using Brivitro.Import.Helpers.AzureAuthentication;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.App.Helpers.AzureAuthentication
{
    public static class InteractiveAuthenticationHelper
    {
        public static bool IsAzureInteractiveAuthentication(string param)
        {
            return AzureAuthenticationSettingsHelper.LoadFromJSON(param, "").AuthenticationType == AzureAuthenticationTypeEnum.AzureAuthenticationType.INTERACTIVE;
        }

        public static bool IsSnowflakeUsingSSO(string sslType)
        {
            return SnowflakeAuthMethod.StringToType(sslType) == SnowflakeAuthMethod.SnowflakeAuthMethodEnum.SSO;
        }

        public static bool IsSalesforceInteractive(string param1, string param3)
        {
            // Salesforce counts as interactive when param3 names the Interactive connection type,
            // and otherwise whenever param1 is empty or whitespace.
            if (param3 == SalesforceConnectionTypeEnum.TypeToString(SalesforceConnectionTypeEnum.SalesforceConnectionType.Interactive))
                return true;

            return String.IsNullOrWhiteSpace(param1);
        }
    }
}
