using System;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// How an Elasticsearch cluster is addressed: by an Elastic Cloud id or by a URL (host and
    /// port); stored as an upper-case code.
    /// </summary>
    public static class ElasticsearchConnectionType
    {
        public enum ElasticsearchConnectionTypeEnum
        {
            CloudId,
            Url
        }

        public static string TypeToString(ElasticsearchConnectionTypeEnum? type)
        {
            return type.HasValue ? EnumCodes.ToCode(type.Value) : null;
        }

        /// <summary>
        /// An empty or unknown code gives Url.
        /// </summary>
        public static ElasticsearchConnectionTypeEnum StringToType(string type)
        {
            return EnumCodes.FromCode<ElasticsearchConnectionTypeEnum>(type) ?? ElasticsearchConnectionTypeEnum.Url;
        }

        public static string TypeToStringForDisplay(ElasticsearchConnectionTypeEnum? type)
        {
            return type.HasValue ? EnumCodes.ToDisplay(type.Value) : null;
        }
    }
}
