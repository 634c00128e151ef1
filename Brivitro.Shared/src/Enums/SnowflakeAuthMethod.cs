using System;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Ways of signing in to Snowflake (user name and password, external browser, key pair, SSO); stored as an upper-case code.
    /// </summary>
    public static class SnowflakeAuthMethod
    {
        public enum SnowflakeAuthMethodEnum
        {
            UsernameAndPassword,
            Browser,
            KeyPair,
            SSO
        }

        public static string TypeToString(SnowflakeAuthMethodEnum? method)
        {
            return method.HasValue ? EnumCodes.ToCode(method.Value) : null;
        }

        public static SnowflakeAuthMethodEnum? StringToType(string method)
        {
            return EnumCodes.FromCode<SnowflakeAuthMethodEnum>(method);
        }

        public static string TypeToStringForDisplay(SnowflakeAuthMethodEnum? method)
        {
            return method.HasValue ? EnumCodes.ToDisplay(method.Value) : null;
        }
    }
}
