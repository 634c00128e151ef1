using MySqlConnector;
using System;

namespace Brivitro.Import.Helpers.MySql
{
    public static class MySqlExceptionHandler
    {
        /// <summary>
        /// Maps a MySqlConnector failure to a message for the user. Known error codes get a short
        /// hint; anything else returns the server message unchanged.
        /// </summary>
        public static string GetExceptionMessage(MySqlException exception)
        {
            switch (exception.ErrorCode)
            {
                case MySqlErrorCode.UnableToConnectToHost:
                    return "Unable to connect to database." +
                           $"{Environment.NewLine}" +
                           $"Check server name and port and try again.";
                case MySqlErrorCode.UnknownDatabase:
                    return "Unable to connect to database." +
                           $"{Environment.NewLine}" +
                           $"Check database name and try again.";
                case MySqlErrorCode.AccessDenied:
                    return "Unable to connect to database." +
                           $"{Environment.NewLine}" +
                           $"Check login and password and try again.";
            }

            return exception.Message;
        }
    }
}
