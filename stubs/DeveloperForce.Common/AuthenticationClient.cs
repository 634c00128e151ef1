// Stand-in for the DeveloperForce.Common package: signs in to Salesforce. Salesforce cannot be reached from
// here, so signing in fails with ForceException.
using System;
using System.Threading.Tasks;

namespace Salesforce.Common
{
    public class AuthenticationClient : IDisposable
    {
        public AuthenticationClient(string apiVersion = "v36.0")
        {
            ApiVersion = apiVersion;
        }

        public string InstanceUrl { get; set; }

        public string AccessToken { get; set; }

        public string ApiVersion { get; set; }

        /// <summary>
        /// Always fails, so InstanceUrl and AccessToken stay null; the real client fills them from
        /// the token response.
        /// </summary>
        public Task UsernamePasswordAsync(string clientId, string clientSecret, string username, string password)
        {
            return Task.FromException(new ForceException("Salesforce is not reachable: this build carries a stand-in for the DeveloperForce client, which cannot sign in."));
        }

        public Task GetLatestVersionAsync()
        {
            return Task.FromException(new ForceException("Salesforce is not reachable: this build carries a stand-in for the DeveloperForce client, which cannot read the API versions."));
        }

        public void Dispose()
        {
        }
    }
}
