/*
 * Marks a dataset defined inside a report; it adds nothing to the dataset base.
 */
namespace Brivitro.MicrosoftModel.SSRSModel.Models.CatalogItems
{
    public class EmbeddedDataSetCatalogItem : DataSetCatalogItemBase
    {
        public EmbeddedDataSetCatalogItem(string id, string name, string path, string description)
            : base(id, name, path, description)
        {
        }
    }
}
