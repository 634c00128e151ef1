using MongoDB.Driver;
using System;

namespace Brivitro.Import.Helpers.MongoDb
{
    public static class MongoDbExceptionsHandler
    {
        /// <summary>
        /// Maps a MongoDB failure to a message for the user. A timeout names the servers the
        /// client tried, when a client was created; authentication and connection-string errors get
        /// a short hint; anything else returns the exception message.
        /// </summary>
        public static string GetExceptionMessage(Exception exception, MongoClient client)
        {
            switch (exception)
            {
                case MongoAuthenticationException:
                    return "Authentication failed. Check login and password and try again.";
                case MongoConfigurationException:
                    return "Connection string is not valid." + Environment.NewLine + exception.Message;
                case TimeoutException:
                    var servers = client?.Settings?.Servers != null
                        ? string.Join(", ", client.Settings.Servers)
                        : null;
                    return "Unable to connect to server" + (string.IsNullOrEmpty(servers) ? "." : $" {servers}.") +
                           Environment.NewLine + "Check host and port and try again.";
            }

            return exception.Message;
        }
    }
}
