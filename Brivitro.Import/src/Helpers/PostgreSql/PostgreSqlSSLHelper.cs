using Brivitro.Shared.Enums;
using Npgsql;

namespace Brivitro.Import.Helpers.PostgreSql;

public static class PostgreSqlSSLHelper
{
    /// <summary>
    /// Unknown or unmatched strings fall back to Prefer. VERIFY_IDENTITY maps to VerifyFull,
    /// which also checks the host name.
    /// </summary>
    public static SslMode StringToNpgsqlType(string sslType)
    {
        switch (SSLTypeEnum.StringToType(sslType))
        {
            case SSLTypeEnum.SSLType.DISABLED:
                return SslMode.Disable;
            case SSLTypeEnum.SSLType.REQUIRED:
                return SslMode.Require;
            case SSLTypeEnum.SSLType.VERIFY_CA:
                return SslMode.VerifyCA;
            case SSLTypeEnum.SSLType.VERIFY_IDENTITY:
                return SslMode.VerifyFull;
            default:
                return SslMode.Prefer;
        }
    }
}
