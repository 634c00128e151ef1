// Stand-in for the Microsoft.PowerBI.Api package: a list of dataflows as the REST API returns it.
using System;
using System.Collections.Generic;

namespace Microsoft.PowerBI.Api.Models
{
    public class Dataflows
    {
        public IList<Dataflow> Value { get; set; } = new List<Dataflow>();
    }
}
