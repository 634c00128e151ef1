/*
 * Exposes the settable Definition text of an object defined by a script.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IScript
    {
        string Definition { get; set; }
    }
}
