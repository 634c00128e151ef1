using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Where the SSH private key comes from (a file or pasted text) and whether a password or a certificate is used; stored as an upper-case code.
    /// </summary>
    public static class SSHCertModeEnum
    {
        public enum SSHCertMode
        {
            File,
            Password,
            SSHCert,
            Text
        }

        public static string TypeToString(SSHCertMode? mode)
        {
            return mode.HasValue ? EnumCodes.ToCode(mode.Value) : null;
        }

        public static SSHCertMode? StringToType(string mode)
        {
            return EnumCodes.FromCode<SSHCertMode>(mode);
        }

        public static string TypeToStringForDisplay(SSHCertMode? mode)
        {
            return mode.HasValue ? EnumCodes.ToDisplay(mode.Value) : null;
        }
    }
}
