// Stand-in for the QlikSense.NetSDK package: the ways to authenticate against a location.
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Qlik.Engine
{
    public static class LocationExtensions
    {
        /// <summary>
        /// These ignore every argument and record only a mode name, unlike the Qlik SDK, which
        /// authenticates with them.
        /// </summary>
        public static void AsDirectConnection(this ILocation location, string userDirectory, string userId, X509Certificate2Collection certificateCollection, bool certificateValidation = true)
            => (location as Location)?.SetAuthentication("DirectConnection");

        public static void AsNtlmUserViaProxy(this ILocation location, NetworkCredential credential, bool certificateValidation = true)
            => (location as Location)?.SetAuthentication("NtlmUserViaProxy");

        public static void AsExistingSessionViaProxy(this ILocation location, string sessionId, string sessionCookieHeaderName, bool certificateValidation = true)
            => (location as Location)?.SetAuthentication("ExistingSessionViaProxy");
    }
}
