/*
 * Exposes the opened container node, a settable view type for domains and areas and another for
 * glossaries, plus a read-only current ViewType.
 */
namespace Brivitro.App.MenuTree.Views
{
    public interface IControlWithChangeableView
    {
        DBTreeNode OpenedContainer { get; }
        ViewType ViewTypeForDomainsAreas { get; set; }
        ViewType ViewTypeForGlossaries { get; set; }
        ViewType ViewType { get; }
        void ReloadDataFromDataLayer(bool rememberFocusedNode, bool rememberExpandedNode);
        void RefreshFilterOnViewChange();
    }
}
