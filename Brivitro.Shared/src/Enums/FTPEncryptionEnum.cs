using System;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// TLS use of an FTP connection: none (plain FTP), explicit (AUTH TLS after connecting) or
    /// implicit (TLS from the start, usually port 990); stored as an upper-case code.
    /// </summary>
    public static class FTPEncryptionEnum
    {
        public enum FTPEncryption
        {
            None,
            Explicit,
            Implicit
        }

        public static string TypeToString(FTPEncryption? encryption)
        {
            return encryption.HasValue ? EnumCodes.ToCode(encryption.Value) : null;
        }

        /// <summary>
        /// An empty or unknown code gives None.
        /// </summary>
        public static FTPEncryption StringToType(string encryption)
        {
            return EnumCodes.FromCode<FTPEncryption>(encryption) ?? FTPEncryption.None;
        }
    }
}
