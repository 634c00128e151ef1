/*
 * Read-only start and end positions for both line and character, each nullable so that any of them
 * may be absent.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface ITextCoordinators
    {
        public int? LineFrom { get; }
        public int? LineTo { get; }
        public int? CharFrom { get; }
        public int? CharTo { get; }
    }
}
