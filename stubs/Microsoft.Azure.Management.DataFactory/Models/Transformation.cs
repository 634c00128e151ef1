// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    public class Transformation
    {
        public string Name { get; set; }

        public string Description { get; set; }
    }
}
