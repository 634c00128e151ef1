namespace Brivitro.Model.Data.Catalogs
{
    /// <summary>
    /// The values a catalog keeps in an entity's JSON attribute store. Catalog models name these
    /// properties (through nameof) as the Brivitro field of attributes whose origin is JsonAttstore.
    /// </summary>
    public class CatalogAttributeJsonModel
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public string Datatype { get; set; }

        public string Location { get; set; }
    }
}
