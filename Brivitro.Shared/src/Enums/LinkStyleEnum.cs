/*
 * Converts ERD link line styles to and from their stored upper-case codes using the shared
 * EnumCodes rules, so FollowingColumnName is stored as "FOLLOWING_COLUMN_NAME".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Line styles of ERD links; stored as an upper-case code.
    /// </summary>
    public static class LinkStyleEnum
    {
        public enum LinkStyle
        {
            Angular,
            FollowingColumnName
        }

        public static string TypeToString(LinkStyle? linkStyle)
        {
            return linkStyle.HasValue ? EnumCodes.ToCode(linkStyle.Value) : null;
        }

        public static LinkStyle? StringToType(string linkStyle)
        {
            // Gives null for empty or unknown text, so callers must choose their own default
            // style.
            return EnumCodes.FromCode<LinkStyle>(linkStyle);
        }
    }
}
