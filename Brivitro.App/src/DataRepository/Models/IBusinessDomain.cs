namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// Business domain: a domain of the Queries database class. Adds no members to IDomain.
    /// </summary>
    public interface IBusinessDomain : IDomain
    {
    }
}
