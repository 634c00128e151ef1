/*
 * View that, besides schema refresh, can refresh its linked objects.
 */
namespace Brivitro.App.UserControls.Interfaces;

public interface ILinkableContainerView : IViewWithSCT
{
    void RefreshLinkedObjects(bool forceRefresh = false);
}
