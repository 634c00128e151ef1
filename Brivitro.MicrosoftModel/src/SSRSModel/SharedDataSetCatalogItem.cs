/*
 * A dataset catalog item that can also carry the shared data source it references. The constructor
 * leaves that reference null for callers to set.
 */
using Brivitro.MicrosoftModel.SSRSModel.Models.CatalogItems;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    public class SharedDataSetCatalogItem : DataSetCatalogItemBase
    {
        public SharedDataSourceCatalogItem ReferencedSharedDataSource { get; set; }

        public SharedDataSetCatalogItem(string id, string name, string path, string description)
            : base(id, name, path, description)
        {
        }
    }
}
