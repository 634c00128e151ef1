using Microsoft.Azure.Databricks.Client;
using System;
using System.Net;
using System.Net.Http;

namespace Brivitro.Import.Helpers.Databricks
{
    /// <summary>
    /// Messages shown when a Databricks workspace request fails.
    /// </summary>
    public static class DatabricksExceptionsHandler
    {
        /// <summary>
        /// Maps a failed workspace request to a message for the user: a rejected token, a missing
        /// catalog and an unreachable host get a hint; anything else returns the exception message.
        /// </summary>
        public static string PrettifyExceptionMessage(Exception exception)
        {
            if (exception is AggregateException aggregate && aggregate.InnerException != null)
            {
                exception = aggregate.InnerException;
            }

            switch (exception)
            {
                case ClientApiException apiException when apiException.StatusCode == HttpStatusCode.Unauthorized
                    || apiException.StatusCode == HttpStatusCode.Forbidden:
                    return "Access to the workspace was denied. Check the access token and try again.";
                case ClientApiException apiException when apiException.StatusCode == HttpStatusCode.NotFound:
                    return "The catalog could not be found. Check the catalog name and try again." + Environment.NewLine + exception.Message;
                case HttpRequestException:
                    return "Unable to connect to the workspace. Check the host and try again." + Environment.NewLine + exception.Message;
                case UriFormatException:
                case ArgumentNullException:
                    return "The host is not valid. Enter the workspace URL, for example https://adb-1234567890123456.7.azuredatabricks.net.";
            }

            return exception?.Message;
        }
    }
}
