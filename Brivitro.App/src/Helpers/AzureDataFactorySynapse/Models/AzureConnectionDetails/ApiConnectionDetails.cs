/*
 * Wraps one URL from a REST linked service and exposes it as lineage connection details, with the
 * URL as host, an empty database name and null remaining fields. It accepts either the Data
 * Factory management model or the Synapse artifacts model.
 */
using Azure;
using Azure.Analytics.Synapse.Artifacts.Models;
using Brivitro.Model.Data.DataLineage;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models.AzureConnectionDetails
{
    public class ApiConnectionDetails : IAzureConnectionDetails
    {
        public string Url { get; private set; }
        public bool ContainsExpressions => ExpressionsHelper.ContainsExpression(Url);

        public Model.Data.DataLineage.ConnectionDetails ConnectionDetails => new(Url, string.Empty, null, null);

        public ApiConnectionDetails(string url)
        {
            this.Url = url;
        }
        public ApiConnectionDetails(Microsoft.Azure.Management.DataFactory.Models.RestServiceLinkedService restServiceLinkedService)
        {
            // A linked service without a Url leaves Url null.
            Url = restServiceLinkedService.Url?.ToString();
        }

        public ApiConnectionDetails(RestServiceLinkedService restServiceLinkedService)
        {
            Url = restServiceLinkedService.Url?.ToString();
        }
    }
}
