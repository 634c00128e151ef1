/*
 * Bundles what is needed to reach SharePoint through Microsoft Graph: an AzureAuthenticator built
 * from the given settings and scopes, and the chosen Site.
 */
using Brivitro.Import.ConnectionHelpers.AzureAuthentication;
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using System.Collections.Generic;

namespace Brivitro.Import.ConnectionHelpers
{
    public class SharePointConnectionObject
    {
        public AzureAuthenticator AzureAuthenticator { get; set; }

        /// <summary>
        /// A new Graph client is built on every read, but each one authenticates through the same
        /// AzureAuthenticator and so shares its stored token.
        /// </summary>
        public GraphServiceClient GraphServiceClient
        {
            get
            {
                return new Microsoft.Graph.GraphServiceClient(new AzureAuthenticationProvider(AzureAuthenticator));
            }
            private set
            {
                throw new System.NotSupportedException("Setter not supported for GraphServiceClient property");
            }
        }

        public Site Site { get; set; }

        public SharePointConnectionObject(AzureAuthenticationSettings settings, Dictionary<AzureAuthenticationTypeEnum.AzureAuthenticationType, List<AzureScope>> azureScopes)
        {
            AzureAuthenticator = new AzureAuthenticator(settings, azureScopes);
        }
    }
}
