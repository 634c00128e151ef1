/*
 * Read-only pairing of an object type with an integer object id.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface ILink : IObjectType
    {
        int ObjectId { get; }
    }
}
