using System;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// How Brivitro signs in to Elasticsearch: user name and password, or an API key; stored as an
    /// upper-case code.
    /// </summary>
    public static class ElasticsearchAuthenticationType
    {
        public enum ElasticsearchAuthenticationTypeEnum
        {
            UsernameAndPassword,
            ApiKey
        }

        public static string TypeToString(ElasticsearchAuthenticationTypeEnum? type)
        {
            return type.HasValue ? EnumCodes.ToCode(type.Value) : null;
        }

        /// <summary>
        /// An empty or unknown code gives UsernameAndPassword.
        /// </summary>
        public static ElasticsearchAuthenticationTypeEnum StringToType(string type)
        {
            return EnumCodes.FromCode<ElasticsearchAuthenticationTypeEnum>(type) ?? ElasticsearchAuthenticationTypeEnum.UsernameAndPassword;
        }

        public static string TypeToStringForDisplay(ElasticsearchAuthenticationTypeEnum? type)
        {
            return type.HasValue ? EnumCodes.ToDisplay(type.Value) : null;
        }
    }
}
