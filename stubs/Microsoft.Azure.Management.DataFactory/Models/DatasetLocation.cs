// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    public class DatasetLocation
    {
        public IDictionary<string, object> AdditionalProperties { get; set; }

        public object FolderPath { get; set; }

        public object FileName { get; set; }
    }
}
