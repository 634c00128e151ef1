
/*
 * A data link that also exposes the domain it refers to.
 */
namespace Brivitro.App.DataRepository.Models
{
    public interface IDomainLink : IDataLink
    {
        public IDomain Domain { get; }
    }
}
