/*
 * Shared state for embedded and shared dataset items: command type, schema and query text, plus
 * data source and field collections that start empty and keep one instance for the item's
 * lifetime, so callers add to them without null checks.
 */
using Brivitro.MicrosoftModel.SSRSModel.Models.DataSets;
using System.Collections.Generic;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.CatalogItems
{
    public class DataSetCatalogItemBase : CatalogItemBase
    {
        public string CommandType { get; set; }

        public string Schema { get; set; }

        public string Query { get; set; }

        public Dictionary<string, DataSourceCatalogItemBase> DataSources { get; private set; } = new Dictionary<string, DataSourceCatalogItemBase>();

        public List<DataSetField> Fields { get; private set; } = new List<DataSetField>();

        public DataSetCatalogItemBase(string id, string name, string path, string description)
            : base(id, name, path, description)
        {
        }
    }
}
