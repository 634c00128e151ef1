using System;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// File transfer protocol of an FTP/SFTP source; stored as an upper-case code.
    /// </summary>
    public static class FtpSftpProtocol
    {
        public enum FtpSftpProtocolEnum
        {
            FTP,
            SFTP
        }

        public static string TypeToString(FtpSftpProtocolEnum? protocol)
        {
            return protocol.HasValue ? EnumCodes.ToCode(protocol.Value) : null;
        }

        /// <summary>
        /// An empty or unknown code gives FTP.
        /// </summary>
        public static FtpSftpProtocolEnum StringToType(string protocol)
        {
            return EnumCodes.FromCode<FtpSftpProtocolEnum>(protocol) ?? FtpSftpProtocolEnum.FTP;
        }
    }
}
