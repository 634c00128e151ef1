using System;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace Brivitro.Import.Helpers.PowerBi
{
    /// <summary>
    /// Messages shown when a Power BI Report Server connection fails.
    /// </summary>
    public static class PowerBiRSExceptionsHandler
    {
        public const string MESSAGE_WEB_PORTAL_NOT_FOUND = "Web Portal URL could not be reached. Make sure the Web Portal URL is correct " +
            "(usually https://yourserver/Reports) and the server is available in your network.";

        public const string MESSAGE_UNAUTHORIZED = "Access to the Web Portal was denied. Check login and password and try again.";

        public const string MESSAGE_SERVICE_UNAVAILABLE = "Power BI Report Server is not available. Make sure the server is running and try again.";

        public const string MESSAGE_ASMX_NOT_FOUND = "Report Server Web Service could not be found. Make sure the Web Service URL is correct " +
            "(usually https://yourserver/ReportServer).";

        public const string MESSAGE_LACK_OF_PERMISSIONS_HOME_FOLDER = "To perform the Power BI Report Server import, the user or group you are logging in must " +
            "have at least the Browser Role on the Home folder.";

        /// <summary>
        /// For a failed response not covered by the messages above, for example
        /// "Web Portal returned status code 500 (InternalServerError)."
        /// </summary>
        public static string GetMessageWithStatusCode(HttpStatusCode statusCode)
        {
            return $"Web Portal returned status code {(int)statusCode} ({statusCode}).";
        }

        /// <summary>
        /// True when any of the aggregated exceptions is an HttpRequestException.
        /// </summary>
        public static bool ContainsRequestException(AggregateException exception)
        {
            return exception.Flatten().InnerExceptions.Any(x => x is HttpRequestException);
        }
    }
}
