// Stand-in for the Microsoft.PowerBI.Api package: the Power BI service cannot be reached from here, so every
// call fails with HttpOperationException.
using System;
using System.IO;
using Microsoft.PowerBI.Api.Models;

namespace Microsoft.PowerBI.Api
{
    /// <summary>
    /// Only operations.Client is read here; groupId and datasetId go unused, whereas the package
    /// sends them in its REST request.
    /// </summary>
    public static class DatasetsOperationsExtensions
    {
        public static Datasets GetDatasetsInGroup(this IDatasetsOperations operations, Guid groupId)
        {
            throw PowerBIService.NotReachable(operations.Client);
        }

        public static Dataset GetDataset(this IDatasetsOperations operations, string datasetId)
        {
            throw PowerBIService.NotReachable(operations.Client);
        }

        public static Datasources GetDatasources(this IDatasetsOperations operations, string datasetId)
        {
            throw PowerBIService.NotReachable(operations.Client);
        }

        public static Datasources GetDatasourcesInGroup(this IDatasetsOperations operations, Guid groupId, string datasetId)
        {
            throw PowerBIService.NotReachable(operations.Client);
        }

        public static DatasetToDataflowLinksResponse GetDatasetToDataflowsLinks(this IDatasetsOperations operations, Guid groupId)
        {
            throw PowerBIService.NotReachable(operations.Client);
        }
    }
}
