using Brivitro.Model.Data.Domain;

namespace Brivitro.App.MenuTree
{
    /// <summary>
    /// A navigation node that stands for a domain (the domain itself or an area under it), so an
    /// area added under it belongs to that domain.
    /// </summary>
    public interface IDomainConvertible
    {
        DomainForMenuObject Domain { get; }
    }
}
