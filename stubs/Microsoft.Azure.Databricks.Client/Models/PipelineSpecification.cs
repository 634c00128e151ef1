// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.

namespace Microsoft.Azure.Databricks.Client.Models
{
    public class PipelineSpecification
    {
        public string Target { get; set; }

        public string Catalog { get; set; }
    }
}
