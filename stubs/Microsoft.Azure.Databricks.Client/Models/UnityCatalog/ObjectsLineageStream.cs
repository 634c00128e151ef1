// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.
using System.Collections.Generic;

namespace Microsoft.Azure.Databricks.Client.Models.UnityCatalog
{
    /// <summary>
    /// One object upstream or downstream of a table: a table, a file, and the pipelines that link them.
    /// </summary>
    public class ObjectsLineageStream
    {
        public LineageTableInfo TableInfo { get; set; }

        public FileInfo FileInfo { get; set; }

        public IEnumerable<PipelineInfo> PipelineInfos { get; set; }
    }
}
