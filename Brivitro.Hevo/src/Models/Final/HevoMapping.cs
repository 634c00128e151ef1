using System.Collections.Generic;
using System.Linq;
using Brivitro.Hevo.Models.Raw;

namespace Brivitro.Hevo.Models.Final
{
    /// <summary>
    /// The mapping of one event type (Input) to a destination table (Output), with the names of the
    /// mapped field pairs. Output is null when the event type is not mapped.
    /// </summary>
    public class HevoMapping
    {
        public HevoTable Input { get; set; }
        public HevoTable Output { get; set; }
        public List<(string SourceColumn, string DestinationColumn)> ColumnNamesMapping { get; set; }

        public HevoMapping(RawHevoMapping rawMapping)
        {
            Input = rawMapping.SourceSchema == null ? null : new HevoTable(rawMapping.SourceSchema);
            Output = rawMapping.DestinationSchema == null ? null : new HevoTable(rawMapping.DestinationSchema);
            ColumnNamesMapping = rawMapping.FieldMappings?
                .Where(fieldMapping => fieldMapping?.SourceField != null && fieldMapping.DestinationField != null)
                .Select(fieldMapping => (fieldMapping.SourceField, fieldMapping.DestinationField))
                .ToList()
                ?? new List<(string SourceColumn, string DestinationColumn)>();
        }
    }
}
