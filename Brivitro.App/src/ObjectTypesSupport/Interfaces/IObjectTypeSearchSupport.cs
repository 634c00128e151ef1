/*
 * Whether an object type supports search, and its search description label.
 */
namespace Brivitro.App.ObjectTypesSupport.Interfaces
{
    public interface IObjectTypeSearchSupport
    {
        bool SupportsSearch { get; }
        string SearchDescriptionLabel { get; }
    }
}
