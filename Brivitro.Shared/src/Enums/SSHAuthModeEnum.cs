using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Ways of signing in to an SSH tunnel (password, private key, private key with passphrase); stored as an upper-case code.
    /// </summary>
    public static class SSHAuthModeEnum
    {
        public enum SSHAuthMode
        {
            Key,
            KeyWithPassphrase,
            Password
        }

        public static string TypeToString(SSHAuthMode? mode)
        {
            return mode.HasValue ? EnumCodes.ToCode(mode.Value) : null;
        }

        public static SSHAuthMode? StringToType(string mode)
        {
            return EnumCodes.FromCode<SSHAuthMode>(mode);
        }

        public static string TypeToStringForDisplay(SSHAuthMode? mode)
        {
            return mode.HasValue ? EnumCodes.ToDisplay(mode.Value) : null;
        }
    }
}
