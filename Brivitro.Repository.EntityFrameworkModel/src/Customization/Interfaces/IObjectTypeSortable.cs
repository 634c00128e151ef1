/*
 * Adds a read-only list name and an integer sort position to an object type.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IObjectTypeSortable : IObjectType
    {
        public string ListName { get; }
        public int Sort { get; }
    }
}
