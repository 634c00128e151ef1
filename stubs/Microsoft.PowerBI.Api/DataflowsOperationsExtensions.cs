// Stand-in for the Microsoft.PowerBI.Api package: the Power BI service cannot be reached from here, so every
// call fails with HttpOperationException.
using System;
using System.IO;
using Microsoft.PowerBI.Api.Models;

namespace Microsoft.PowerBI.Api
{
    public static class DataflowsOperationsExtensions
    {
        public static Dataflows GetDataflows(this IDataflowsOperations operations, Guid groupId)
        {
            throw PowerBIService.NotReachable(operations.Client);
        }

        public static Datasources GetDataflowDataSources(this IDataflowsOperations operations, Guid groupId, Guid dataflowId)
        {
            throw PowerBIService.NotReachable(operations.Client);
        }
    }
}
