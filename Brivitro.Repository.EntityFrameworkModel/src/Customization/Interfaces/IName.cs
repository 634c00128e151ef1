/*
 * Minimal contract for any type that exposes a settable Name string.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IName
    {
        string Name { get; set; }
    }
}
