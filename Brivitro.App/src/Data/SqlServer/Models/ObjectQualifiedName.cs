/*
 * Settable holder that splits an object's name into server, database, schema and name parts.
 */
namespace Brivitro.App.Data.SqlServer.Models
{
    public class ObjectQualifiedName
    {
        public string Server { get; set; }
        public string Database { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
    }
}
