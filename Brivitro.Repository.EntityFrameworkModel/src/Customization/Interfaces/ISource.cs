/*
 * Single settable Source string, mixed into contracts such as IDatabaseObjectMetadata.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface ISource
    {
        string Source { get; set; }
    }
}
