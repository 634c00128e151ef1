// Stand-in for the Microsoft.PowerBI.Api package: the Power BI service cannot be reached from here, so every
// call fails with HttpOperationException.
using System;
using System.IO;
using Microsoft.PowerBI.Api.Models;

namespace Microsoft.PowerBI.Api
{
    public static class DashboardsOperationsExtensions
    {
        public static Dashboards GetDashboards(this IDashboardsOperations operations, Guid groupId)
        {
            throw PowerBIService.NotReachable(operations.Client);
        }

        public static Dashboards GetDashboardsInGroup(this IDashboardsOperations operations, Guid groupId)
        {
            throw PowerBIService.NotReachable(operations.Client);
        }

        public static Tiles GetTiles(this IDashboardsOperations operations, Guid groupId, Guid dashboardId)
        {
            throw PowerBIService.NotReachable(operations.Client);
        }
    }
}
