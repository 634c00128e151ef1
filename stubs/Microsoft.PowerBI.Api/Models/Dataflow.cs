// Stand-in for the Microsoft.PowerBI.Api package: a dataflow as the REST API lists it.
using System;
using System.Collections.Generic;

namespace Microsoft.PowerBI.Api.Models
{
    public class Dataflow
    {
        public Guid ObjectId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ModelUrl { get; set; }
        public string ConfiguredBy { get; set; }
    }
}
