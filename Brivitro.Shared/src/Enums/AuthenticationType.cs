using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Ways of logging in to a database; stored as an upper-case code (WindowsAuthentication is "WINDOWS_AUTHENTICATION").
    /// </summary>
    public static class AuthenticationType
    {
        public enum AuthenticationTypeEnum
        {
            AzureADIntegrated,
            AzureADPassword,
            Impersonate,
            NoPassword,
            Password,
            PersonalAccessToken,
            SQL,
            SQLServerAuthentication,
            TableauPersonalToken,
            Token,
            UsernamePassword,
            Windows,
            WindowsAuthentication
        }

        /// <summary>
        /// An empty or unknown code reads as SQL (a login with user name and password).
        /// </summary>
        public static AuthenticationTypeEnum StringToType(string authenticationType)
        {
            return EnumCodes.FromCode<AuthenticationTypeEnum>(authenticationType) ?? AuthenticationTypeEnum.SQL;
        }

        public static string TypeToString(AuthenticationTypeEnum? authenticationType)
        {
            return authenticationType.HasValue ? EnumCodes.ToCode(authenticationType.Value) : null;
        }

        /// <summary>
        /// Position in the SQL Server authentication list: 1 is Windows authentication, any other
        /// position is SQL Server authentication.
        /// </summary>
        public static AuthenticationTypeEnum GetTypeByIndex(int index)
        {
            return index == 1 ? AuthenticationTypeEnum.Windows : AuthenticationTypeEnum.SQL;
        }

        /// <summary>
        /// Name written to the session log ("Windows authentication", "SQL").
        /// </summary>
        public static string GetAuthenticationNameForLogging(AuthenticationTypeEnum authenticationType)
        {
            return EnumCodes.ToDisplay(authenticationType);
        }
    }
}
