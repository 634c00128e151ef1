using Azure;
using Azure.Analytics.Synapse.Artifacts.Models;
using Brivitro.Model.Data.DataLineage;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models.AzureConnectionDetails
{
    /// <summary>
    /// The container name is used as both host and database name in the connection details, so it
    /// alone decides the linked service's identity.
    /// </summary>
    public class AzureFileStorageConnectionDetails : IAzureConnectionDetails
    {
        public string ContainerName { get; protected set; }
        public string BaseUrl { get; protected set; }
        public bool ContainsExpressions => ExpressionsHelper.ContainsExpression(ContainerName) || ExpressionsHelper.ContainsExpression(BaseUrl);
        public Model.Data.DataLineage.ConnectionDetails ConnectionDetails => new(ContainerName, ContainerName, null, null);

        public AzureFileStorageConnectionDetails()
        { }

        public AzureFileStorageConnectionDetails(string containerName, string baseUrl)
        {
            this.ContainerName = containerName;
            this.BaseUrl = baseUrl;
        }

        public AzureFileStorageConnectionDetails(AmazonS3Location amazonS3Location)
        {
            // BucketName is an object. The interpolation calls its ToString, so bucket "b" gives
            // "arn:aws:s3:::b".
            this.ContainerName = $"arn:aws:s3:::{amazonS3Location.BucketName}";
            this.BaseUrl = CreateBaseUrl("s3", amazonS3Location.BucketName as string);
        }

        public AzureFileStorageConnectionDetails(Microsoft.Azure.Management.DataFactory.Models.AmazonS3Location amazonS3Location)
        {
            this.ContainerName = $"arn:aws:s3:::{amazonS3Location.BucketName}";
            this.BaseUrl = CreateBaseUrl("s3", amazonS3Location.BucketName as string);
        }

        protected static string CreateBaseUrl(string protocol, string hostname)
        {
            return protocol + "://" + hostname;
        }
    }
}
