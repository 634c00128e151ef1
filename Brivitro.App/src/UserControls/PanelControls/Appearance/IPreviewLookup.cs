/*
 * Panel that can show a lookup preview.
 */
namespace Brivitro.App.UserControls.PanelControls.Appearance;

public interface IPreviewLookup
{
    void PreviewLookup();
}
