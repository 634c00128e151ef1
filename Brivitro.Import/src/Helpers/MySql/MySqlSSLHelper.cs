/*
 * Offers the selectable MySQL SSL modes with their display text, turns a stored mode string into
 * the MySqlConnector SslMode, and checks that any key and certificate files named in a connection
 * string exist. The display dictionary and the string parsing both go through SSLTypeEnum, so the
 * names shown to the user and the names parsed back share one source. The check reports problems
 * by returning an Exception instead of throwing, and returns null when it finds none.
 */
using Brivitro.Shared.Enums;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Brivitro.Import.Helpers.MySql;

public static class MySqlSSLHelper
{
    /// <summary>
    /// Builds a new dictionary on each call, so a caller can change the result without affecting
    /// other callers.
    /// </summary>
    public static Dictionary<SSLTypeEnum.SSLType, string> GetMySqlSSLTypes()
    {
        return new Dictionary<SSLTypeEnum.SSLType, string>()
        {
            {SSLTypeEnum.SSLType.PREFERRED, SSLTypeEnum.TypeToStringForDisplay(SSLTypeEnum.SSLType.PREFERRED)},
            {SSLTypeEnum.SSLType.DISABLED, SSLTypeEnum.TypeToStringForDisplay(SSLTypeEnum.SSLType.DISABLED)},
            {SSLTypeEnum.SSLType.REQUIRED, SSLTypeEnum.TypeToStringForDisplay(SSLTypeEnum.SSLType.REQUIRED)},
            {SSLTypeEnum.SSLType.VERIFY_CA, SSLTypeEnum.TypeToStringForDisplay(SSLTypeEnum.SSLType.VERIFY_CA)},
            {SSLTypeEnum.SSLType.VERIFY_IDENTITY, SSLTypeEnum.TypeToStringForDisplay(SSLTypeEnum.SSLType.VERIFY_IDENTITY)}

        };
    }


    /// <summary>
    /// Any value that StringToType maps to a type not handled below falls back to Preferred instead
    /// of failing.
    /// </summary>
    public static MySqlSslMode GetMySqlSslMode(string sslType)
    {
        var stringToType = SSLTypeEnum.StringToType(sslType);
        switch (stringToType)
        {
            case SSLTypeEnum.SSLType.PREFERRED:
                return MySqlSslMode.Preferred;
            case SSLTypeEnum.SSLType.REQUIRED:
                return MySqlSslMode.Required;
            case SSLTypeEnum.SSLType.VERIFY_CA:
                return MySqlSslMode.VerifyCA;
            // VERIFY_IDENTITY maps to VerifyFull, which checks the server host name as well as the
            // CA chain.
            case SSLTypeEnum.SSLType.VERIFY_IDENTITY:
                return MySqlSslMode.VerifyFull;
            case SSLTypeEnum.SSLType.DISABLED:
                return MySqlSslMode.Disabled;
            default:
                return MySqlSslMode.Preferred;
        }
    }

    /// <summary>
    /// Returns a parse failure from MySqlConnectionStringBuilder as the returned exception, not as
    /// a throw.
    /// </summary>
    public static Exception CheckSslConfiguration(string connectionString)
    {
        try
        {
            var cnstr = new MySqlConnectionStringBuilder(connectionString);
            var errBuilder = new StringBuilder();
            // Only non-blank paths are checked, so an unset key, certificate or CA file is never
            // reported as missing.
            if (!String.IsNullOrWhiteSpace(cnstr.SslKey) && !File.Exists(cnstr.SslKey))
            {
                errBuilder.AppendLine("Client Private Key file does not exist.");
            }
            if (!String.IsNullOrWhiteSpace(cnstr.SslCert) && !File.Exists(cnstr.SslCert))
            {
                errBuilder.AppendLine("Client Certificate file does not exist.");
            }
            if (!String.IsNullOrWhiteSpace(cnstr.SslCa) && !File.Exists(cnstr.SslCa))
            {
                errBuilder.AppendLine("CA Certificate file does not exist.");
            }
            // The inserts run in reverse order. The result reads as the heading, one empty line,
            // then one line per missing file.
            if (errBuilder.Length > 0)
            {
                errBuilder.Insert(0, Environment.NewLine);
                errBuilder.Insert(0, Environment.NewLine);
                errBuilder.Insert(0, "Please check the SSL configuration:");
                return new Exception(errBuilder.ToString());
            }
        }
        catch (Exception ex)
        {
            return ex;
        }

        return null;
    }

}
