using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// SSL modes of a connection; stored as the upper-case code.
    /// </summary>
    public static class SSLTypeEnum
    {
        public enum SSLType
        {
            ApacheAtlas,
            DISABLED,
            Off,
            PREFERRED,
            Require,
            REQUIRED,
            TLS,
            TLS12,
            VERIFY_CA,
            VERIFY_IDENTITY
        }

        public static string TypeToString(SSLType? sslType)
        {
            return sslType.HasValue ? EnumCodes.ToCode(sslType.Value) : null;
        }

        public static SSLType? StringToType(string sslType)
        {
            return EnumCodes.FromCode<SSLType>(sslType);
        }

        /// <summary>
        /// The code's words with the first one capitalized, for example "Verify identity" for
        /// VERIFY_IDENTITY.
        /// </summary>
        public static string TypeToStringForDisplay(SSLType? sslType)
        {
            if (!sslType.HasValue)
            {
                return null;
            }
            string words = EnumCodes.ToCode(sslType.Value).Replace('_', ' ').ToLowerInvariant();
            return char.ToUpperInvariant(words[0]) + words.Substring(1);
        }
    }
}
