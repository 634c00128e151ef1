/*
 * Flat row naming one data object by schema, name and type, together with the name and host of the
 * database that holds it.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DataObjectsV
    {
        public int ObjectId { get; set; }
        public int DatabaseId { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectName { get; set; }
        public string ObjectType { get; set; }
        public string DatabaseName { get; set; }
        public string DatabaseHost { get; set; }
    }
}
