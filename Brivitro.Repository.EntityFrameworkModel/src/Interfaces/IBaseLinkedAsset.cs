/*
 * Read-only view of a linked asset: its object id and type, optional importance flags for itself
 * and its children, and a context-container flag.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Interfaces
{
    public interface IBaseLinkedAsset
    {
        int ObjectId { get; }
        string ObjectType { get; }
        bool? IsImportant { get; }
        bool? IsChildImportant { get; }
        bool IsContextContainer { get; }
    }
}
