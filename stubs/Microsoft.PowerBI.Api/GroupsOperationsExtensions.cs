// Stand-in for the Microsoft.PowerBI.Api package: the Power BI service cannot be reached from here, so listing
// the workspaces fails with HttpOperationException.
using Microsoft.PowerBI.Api.Models;
using Microsoft.Rest;

namespace Microsoft.PowerBI.Api
{
    public static class GroupsOperationsExtensions
    {
        public static Groups GetGroups(this IGroupsOperations operations, string filter = null, int? top = null, int? skip = null)
        {
            throw PowerBIService.NotReachable(operations.Client);
        }
    }
}
