/*
 * A dataset published on its own in the catalog, which can point to the shared data source it
 * queries.
 */
namespace Brivitro.MicrosoftModel.SSRSModel.Models.CatalogItems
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
