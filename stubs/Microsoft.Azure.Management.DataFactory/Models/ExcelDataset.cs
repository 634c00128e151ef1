// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Excel dataset.</summary>
    public class ExcelDataset : Dataset
    {
        public DatasetLocation Location { get; set; }
    }
}
