using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Ways of signing in to Azure; stored as an upper-case code.
    /// </summary>
    public static class AzureAuthenticationTypeEnum
    {
        public enum AzureAuthenticationType
        {
            InteractiveAuthentication,
            ServicePrincipalAuthentication,
            Certificate,
            Password,
            // The user's own sign-in and the application's (service principal), under the names each source keys its scopes by.
            Access_Token = InteractiveAuthentication,
            BROWSER = InteractiveAuthentication,
            DefaultAzureCredential = InteractiveAuthentication,
            INTERACTIVE = InteractiveAuthentication,
            User = InteractiveAuthentication,
            APP = ServicePrincipalAuthentication,
            Client_Secret = ServicePrincipalAuthentication,
            NewTokenCredentialProvider = ServicePrincipalAuthentication,
            ServicePrincipal = ServicePrincipalAuthentication
        }

        public static string TypeToString(AzureAuthenticationType? type)
        {
            return type.HasValue ? EnumCodes.ToCode(type.Value) : null;
        }

        public static AzureAuthenticationType? StringToType(string type)
        {
            return EnumCodes.FromCode<AzureAuthenticationType>(type);
        }

        public static string TypeToStringForDisplay(AzureAuthenticationType? type)
        {
            return type.HasValue ? EnumCodes.ToDisplay(type.Value) : null;
        }
    }
}
