using System.Collections.Generic;
using System.Linq;
using Brivitro.Hevo.Models.Raw;

namespace Brivitro.Hevo.Models.Final
{
    /// <summary>
    /// A table on one side of a mapping, with its columns.
    /// </summary>
    public class HevoTable
    {
        public string Name { get; set; }
        public List<Column> Columns { get; set; }

        public HevoTable(RawHevoSchema rawSchema)
        {
            Name = rawSchema.Name;
            Columns = rawSchema.Fields?.Select(field => new Column(field)).ToList() ?? new List<Column>();
        }
    }
}
