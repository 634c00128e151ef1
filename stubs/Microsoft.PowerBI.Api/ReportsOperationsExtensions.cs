// Stand-in for the Microsoft.PowerBI.Api package: the Power BI service cannot be reached from here, so every
// call fails with HttpOperationException.
using System;
using System.IO;
using Microsoft.PowerBI.Api.Models;

namespace Microsoft.PowerBI.Api
{
    public static class ReportsOperationsExtensions
    {
        public static Reports GetReportsInGroup(this IReportsOperations operations, Guid groupId)
        {
            throw PowerBIService.NotReachable(operations.Client);
        }

        public static Pages GetPagesInGroup(this IReportsOperations operations, Guid groupId, Guid reportId)
        {
            throw PowerBIService.NotReachable(operations.Client);
        }

        public static Stream ExportReportInGroup(this IReportsOperations operations, Guid groupId, Guid reportId)
        {
            throw PowerBIService.NotReachable(operations.Client);
        }
    }
}
