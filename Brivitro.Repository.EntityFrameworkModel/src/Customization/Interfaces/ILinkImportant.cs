/*
 * A link that also carries a settable flag marking it as important.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface ILinkImportant : ILink, IObjectType
    {
        bool IsImportant { get; set; }
    }
}
