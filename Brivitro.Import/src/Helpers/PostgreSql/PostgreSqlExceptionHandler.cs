/*
 * Turns Npgsql connection failures into messages the user can act on. SSL handshake failures are
 * passed to GetSSLCertExceptionMessage. Server errors are matched on their SQLSTATE code. Any
 * other client-side failure is reported as a connection failure. SSL-related messages end with a
 * help link in the app's own href markup.
 */
using Npgsql;
using System;
using System.Text;

namespace Brivitro.Import.Helpers.PostgreSql;

public static class PostgreSqlExceptionHandler
{
    /// <summary>
    /// When forGettingDatabasesList is true, the text for an unknown database and for SQLSTATE
    /// 42501 gets an extra hint to type the database name by hand.
    /// </summary>
    public static string GetExceptionMessage(NpgsqlException ex, string name, bool forGettingDatabasesList = false)
    {
        string listMessage = " Retrieving database list failed. You can try to enter the database name manually.";

        // The message has to match exactly, and there must be an inner exception, because the
        // inner exception is what carries the certificate detail.
        if (ex.Message.Equals("Exception while performing SSL handshake") && ex.InnerException != null)
        {
            return GetSSLCertExceptionMessage(ex.InnerException);
        }

        // A plain NpgsqlException has no SqlState, so it has to be handled before the switch.
        if (ex is not PostgresException postsqlEx)
        {
            return "Cannot connect to server." + Environment.NewLine + ex.Message;
        }

        string linkString = "<href=https://docs.vendor.example/postgresql-ssl-errors>Learn more...</href>";
        string message = string.Empty;

        switch (postsqlEx.SqlState)
        {
            case "3D000":
                message = $"Incorrect database was specified. Database '{name}' not exists or is not reachable.";
                if (forGettingDatabasesList)
                {
                    message += listMessage;
                }

                return message;
            case "28000":
                // A 28000 error whose text mentions "SSL off" is reported as the server requiring
                // SSL. Any other 28000 error keeps the server text.
                if (postsqlEx.Message?.Contains("SSL off") == true)
                {
                    return "Server requires SSL connection." + Environment.NewLine + Environment.NewLine + linkString;
                }

                return ex.Message + Environment.NewLine + Environment.NewLine + linkString;
            case "28P01":
                return "Incorrect username or password was specified.";
            case "42501":
                message = ex.Message;
                if (forGettingDatabasesList)
                {
                    message += listMessage;
                }

                return message;
        }

        // SQLSTATE codes not listed above pass the server message through unchanged.
        return ex.Message;
    }

    /// <summary>
    /// Runs the substring tests in order, and the first match wins. If none match, the text is
    /// built from every message down the inner-exception chain. Whichever branch runs, two newlines
    /// and the help link are added at the end.
    /// </summary>
    public static string GetSSLCertExceptionMessage(Exception ex)
    {
        string linkString = "<href=https://docs.vendor.example/postgresql-ssl-errors>Learn more...</href>";
        string message = string.Empty;

        if (ex.Message.Contains("PEM certificates are only supported with .NET 5 and higher"))
        {
            message = "Provided SSL certificate has an invalid format. Provide a PFX certificate.";
        }
        else if (ex.Message.Contains("The specified network password is not correct"))
        {
            message = "Provided passphrase is incorrect.";
        }
        else if (ex.Message.Contains("A call to SSPI failed, see inner exception.") && ex.InnerException != null)
        {
            message = ex.InnerException.Message;
        }
        else
        {
            StringBuilder builder = new StringBuilder();
            GetRecursiveExceptionMessage(ex, builder);
            message = builder.ToString();
        }

        message += Environment.NewLine;
        message += Environment.NewLine;
        message += linkString;

        return message;
    }
    /// <summary>
    /// Walks the chain from outer to inner and skips empty messages. Each message is followed by a
    /// space, so the result ends with a trailing space.
    /// </summary>
    private static void GetRecursiveExceptionMessage(Exception ex, StringBuilder builder)
    {
        if(!string.IsNullOrEmpty(ex.Message))
        {
            builder.Append($"{ex.Message} ");
        }
        if (ex.InnerException != null)
        {
            GetRecursiveExceptionMessage(ex.InnerException, builder);
        }
    }
}
