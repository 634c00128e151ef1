/*
 * Adds a settable Title to the shared audit metadata fields.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface ITitle : IMetadata
    {
        public string Title { get; set; }
    }
}
