/*
 * View that refreshes schema imports and changes, with three optional refresh flags.
 */
namespace Brivitro.App.UserControls.Interfaces;

public interface IViewWithSCT
{
    void RefreshSchemaImportsAndChanges(bool forceRefresh = false, bool refreshImmediatelyIfLoaded = false, bool refreshImmediatelyIfNotLoaded = false);
}
