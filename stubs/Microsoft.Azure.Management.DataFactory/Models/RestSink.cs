// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>A copy activity REST sink.</summary>
    public class RestSink : CopySink
    {
        public object RequestMethod { get; set; }
    }
}
