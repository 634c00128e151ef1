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
            Access_Token,
            APP,
            BROWSER,
            Certificate,
            Client_Secret,
            DefaultAzureCredential,
            INTERACTIVE,
            InteractiveAuthentication,
            NewTokenCredentialProvider,
            ServicePrincipal,
            ServicePrincipalAuthentication,
            User,
            Password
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
