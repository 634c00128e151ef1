// Stand-in for the Microsoft.PowerBI.Api package: a list of datasets as the REST API returns it.
using System;
using System.Collections.Generic;

namespace Microsoft.PowerBI.Api.Models
{
    public class Datasets
    {
        public IList<Dataset> Value { get; set; } = new List<Dataset>();
    }
}
