/*
 * Maps a SqlException to a message for the user, reading only the first error in its collection.
 * Text matches on known encryption and token-acquisition failures are tried first, then a switch
 * over well-known error numbers. Anything unmatched falls back to the server's own message.
 */
using Microsoft.Data.SqlClient;
using System;

namespace Brivitro.Import.Helpers.SqlServer
{
    public static class SqlServerExceptionHandler
    {
        public static string GetExceptionMessage(SqlException exception)
        {
            // Both number and message come from the first entry of Errors, so later errors in the
            // collection never change the result.
            var errorNumber = (int?)exception.Errors[0].Number;
            var errorMessage = exception.Errors[0].Message;

            if (errorMessage != null)
            {
                var linkText = "<href=https://docs.example/configuring-mssql-connection-encryption>this guide</href>";

                // Text checks come before the number switch, so these encryption failures get the
                // guide link whatever their error number.
                if (errorMessage.Contains("The certificate chain was issued by an authority that is not trusted"))
                    return $"Connection to the database could not be encrypted. The SSL certificate was not trusted." +
                           $"{Environment.NewLine}{Environment.NewLine}" +
                           $"Check {linkText} for information on this issue and possible solutions.";

                if (errorMessage.Contains("The target principal name is incorrect"))
                    return $"Connection to the database could not be encrypted. The target principal name is incorrect." +
                           $"{Environment.NewLine}{Environment.NewLine}" +
                           $"If you’re using an encrypted connection, make sure the certificate includes the same server name as the one used during the connection. " +
                           $"Check {linkText} for information on this issue and possible solutions.";

                // This case needs two conditions together: the failing procedure is AcquireToken
                // and the message reports a hostname that could not be parsed.
                if (!string.IsNullOrEmpty(exception.Procedure) && exception.Procedure.Equals("AcquireToken") &&
                    errorMessage.Contains("Invalid URI: The hostname could not be parsed."))
                    return $"Unable to connect to the database." +
                           $"{Environment.NewLine}" +
                           $"Make sure a hostname is correct and authentication is possible with selected method.";
            }

            if (errorNumber.HasValue)
            {
                switch (errorNumber)
                {
                    case 53: // server does not exist or access is denied
                        return "Unable to connect to database." +
                               $"{Environment.NewLine}" +
                               $"Check server name and try again.";
                    case 4060: // database does not exist
                        return "Unable to connect to database." +
                               $"{Environment.NewLine}" +
                               $"Check database name and try again.";
                    case 18452: // trusted connection error
                        return "Unable to connect to database." +
                               $"{Environment.NewLine}" +
                               $"Cannot connect using windows credentials.";
                    // Error numbers 229 and 18456 fall through to the same credentials message.
                    case 229: // incorrect login and password
                    case 18456:
                        return "Unable to connect to database." +
                               $"{Environment.NewLine}" +
                               $"Check login and password and try again.";
                    // For 15871 the user is told to type the database name by hand instead of
                    // picking it from a list.
                    case 15871:
                        return "Brivitro cannot retrieve a database list from the Azure Synapse Serverless." +
                               $"{Environment.NewLine}" +
                               $"Please type a database name manually.";
                }
            }

            // If neither a text match nor a known number applies, the server's message is returned
            // as it is.
            return errorMessage;
        }
    }
}
