/*
 * Builds a Microsoft Graph client from the sync connection settings and runs a site search through
 * it. The search request is edited by hand before it is sent.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools.SqlCommands;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using System.Threading;


namespace Brivitro.Import.Helpers.Sharepoint
{
    public static class SharePointListsHelper
    {
        public static GraphServiceClient GetSharePointClient(ISynchronizeParameters synchronizeParameters)
        {
            return CommandsWithTimeout.GraphServiceClient(synchronizeParameters.Connection);
        }

        /// <summary>
        /// Blocks on .Result and returns one response page of at most 200 sites. This method does
        /// not follow any next-page link.
        /// </summary>
        public static SiteCollectionResponse GetSitesCollection(GraphServiceClient graphClient)
        {
            if (graphClient == null) return null;

            var request = graphClient.Sites.ToGetRequestInformation(requestConfiguration =>
            {
                requestConfiguration.QueryParameters.Select = new string[] { "Id", "WebUrl", "Name", "DisplayName" };
                requestConfiguration.QueryParameters.Top = 200;
            });
            // The generated template names the parameter with an encoded $search. Renaming it lets
            // the plain "search" value added next, "*" to match all sites, bind to the URL.
            request.UrlTemplate = request.UrlTemplate.Replace("%24search", "search");
            request.QueryParameters.Add("search", "*");
            return graphClient.RequestAdapter.SendAsync(
                request, SiteCollectionResponse.CreateFromDiscriminatorValue, cancellationToken: CancellationToken.None)
                .Result;
            }
    }
}
