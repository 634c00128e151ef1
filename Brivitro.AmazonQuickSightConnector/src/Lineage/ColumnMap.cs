/*
 * Holds the column mappings that TreeProcessor traces and extends.
 */
using System.Collections.Generic;

namespace Brivitro.AmazonQuickSightConnector.Lineage
{
    public class ColumnMap
    {
        public List<ColumnMapping> ColumnMappings { get; set; } = new List<ColumnMapping>();
    }
}
