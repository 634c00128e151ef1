/*
 * A data source published on its own in the catalog; it adds no members.
 */
namespace Brivitro.MicrosoftModel.SSRSModel.Models.CatalogItems
{
    public class SharedDataSourceCatalogItem : DataSourceCatalogItemBase
    {
        public SharedDataSourceCatalogItem(string id, string name, string path, string description)
            : base(id, name, path, description)
        {
        }
    }
}
