namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    /// <summary>
    /// Audit fields together with where the object came from.
    /// </summary>
    public interface IMetadataWithSource : IMetadata, ISource
    {
    }
}
