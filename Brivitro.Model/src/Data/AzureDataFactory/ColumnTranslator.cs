using System.Collections.Generic;

namespace Brivitro.Model.Data.AzureDataFactory
{
    /// <summary>
    /// The translator of a copy activity as the factory stores it in JSON, for example
    /// {"type": "TabularTranslator", "mappings": [{"source": {"name": "a"}, "sink": {"name": "b"}}]}.
    /// </summary>
    public class ColumnTranslator
    {
        public string Type { get; set; }
        public List<ColumnMapping> Mappings { get; set; }

        /// <summary>
        /// One column pair: the source column copied into the sink column.
        /// </summary>
        public class ColumnMapping
        {
            public MappedColumn Source { get; set; }
            public MappedColumn Sink { get; set; }
        }

        public class MappedColumn
        {
            public string Name { get; set; }
            public string Type { get; set; }
            public string Path { get; set; }
        }
    }
}
