// Stand-in for the Microsoft.PowerBI.Api package: a list of reports as the REST API returns it.
using System;
using System.Collections.Generic;

namespace Microsoft.PowerBI.Api.Models
{
    public class Reports
    {
        public IList<Report> Value { get; set; } = new List<Report>();
    }
}
