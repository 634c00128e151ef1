using System;

namespace Brivitro.TableauConnector
{
    /// <summary>
    /// A signed-in session of the server: Url is the versioned REST root (host + "/api/" + version),
    /// Token the value of the X-Tableau-Auth header, SiteId the site signed in to.
    /// </summary>
    public class TableauConnection
    {
        public string Host { get; set; }
        public string ApiVersion { get; set; }
        public string Url { get; set; }
        public string Token { get; set; }
        public string SiteId { get; set; }
        public string SiteContentUrl { get; set; }
        public string UserId { get; set; }
        /// <summary>
        /// Request timeout in seconds.
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// The Metadata API endpoint of the server.
        /// </summary>
        public string GraphQLUrl => Host + "/api/metadata/graphql";
    }
}
