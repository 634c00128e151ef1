// Stand-in for the Microsoft.PowerBI.Api package: a list of dashboards as the REST API returns it.
using System;
using System.Collections.Generic;

namespace Microsoft.PowerBI.Api.Models
{
    public class Dashboards
    {
        public IList<Dashboard> Value { get; set; } = new List<Dashboard>();
    }
}
