// Stand-in for the Microsoft.PowerBI.Api package: a list of workspaces as the REST API returns it.
using System.Collections.Generic;

namespace Microsoft.PowerBI.Api.Models
{
    public class Groups
    {
        public IList<Group> Value { get; set; } = new List<Group>();
    }
}
