// Stand-in for the Microsoft.PowerBI.Api package: a list of report pages as the REST API returns it.
using System;
using System.Collections.Generic;

namespace Microsoft.PowerBI.Api.Models
{
    public class Pages
    {
        public IList<Page> Value { get; set; } = new List<Page>();
    }
}
