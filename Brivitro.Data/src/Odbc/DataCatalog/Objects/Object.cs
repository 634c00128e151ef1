/*
 * Identifies a catalog object by catalog, schema and name.
 */
namespace Brivitro.Data.Odbc.DataCatalog.Objects
{
    public class Object
    {
        public string Schema { get; set; }
        public string Catalog { get; set; }
        public string Name { get; set; }
    }
}
