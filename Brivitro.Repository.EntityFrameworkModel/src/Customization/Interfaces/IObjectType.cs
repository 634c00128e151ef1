/*
 * Read-only object type string, which ILink and IObjectTypeSortable build on.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IObjectType
    {
        string ObjectType { get; }
    }
}
