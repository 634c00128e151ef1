// Stand-in for the Microsoft.PowerBI.Api package: the Power BI service cannot be reached from here, so every
// call fails with HttpOperationException.
using System;
using System.IO;
using Microsoft.PowerBI.Api.Models;

namespace Microsoft.PowerBI.Api
{
    public static class AdminOperationsExtensions
    {
        public static ActivityEventResponse GetActivityEvents(this IAdminOperations operations, string startDateTime = null, string endDateTime = null, string continuationToken = null, string filter = null)
        {
            throw PowerBIService.NotReachable(operations.Client);
        }
    }
}
