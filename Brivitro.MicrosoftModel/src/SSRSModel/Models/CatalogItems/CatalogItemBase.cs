/*
 * Holds the identity fields shared by every catalog item type in this model; the constructor sets
 * all four, and only subclasses can change them afterwards through the protected setters.
 */
namespace Brivitro.MicrosoftModel.SSRSModel.Models.CatalogItems
{
    public class CatalogItemBase
    {
        public string Id { get; protected set; }

        public string Name { get; protected set; }

        public string Path { get; protected set; }

        public string Description { get; protected set; }        

        public CatalogItemBase(string id, string name, string path, string description)
        {
            this.Id = id;
            this.Name = name;
            this.Path = path;
            this.Description = description;
        }
    }
}
