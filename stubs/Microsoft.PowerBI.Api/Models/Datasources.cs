// Stand-in for the Microsoft.PowerBI.Api package: a list of data sources as the REST API returns it.
using System;
using System.Collections.Generic;

namespace Microsoft.PowerBI.Api.Models
{
    public class Datasources
    {
        public IList<Datasource> Value { get; set; } = new List<Datasource>();
    }
}
