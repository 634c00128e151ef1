using Brivitro.App.UserControls.WindowControls;

namespace Brivitro.App.Forms;

/// <summary>
/// Holds the main metadata control of the open main window for services that outlive it.
/// </summary>
public class MetadataEditorUserControlProvider : IMetadataEditorUserControlProvider
{
    public IMetadataEditorUserControl MainControl { get; set; }
}
