/*
 * Identifies an object inside a database by schema, name, type and external id, under its own
 * ignored-object id.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IIgnoredObject
    {
        int IgnoredObjectId { get; set; }
        int DatabaseId { get; set; }
        string Schema { get; set; }
        string Name { get; set; }
        string ObjectType { get; set; }
        string ExternalId { get; set; }
    }
}
