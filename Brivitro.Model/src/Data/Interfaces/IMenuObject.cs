using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// An object of a documentation as the navigation holds it, with its subtype read as the enum.
    /// </summary>
    public interface IMenuObject
    {
        SharedObjectSubtypeEnum.ObjectSubtype SubtypeEnum { get; }
    }
}
