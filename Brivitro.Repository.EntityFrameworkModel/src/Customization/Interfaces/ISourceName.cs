/*
 * A name plus a Source string, where Source is declared here instead of being inherited from
 * ISource.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface ISourceName : IName
    {
        string Source { get; set; }
    }
}
