/*
 * Adds a single settable description string to the audit metadata contract.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IBaseDescription : IMetadata
    {
        public string Description { get; set; }
    }
}
