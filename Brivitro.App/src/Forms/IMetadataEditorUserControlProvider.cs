/*
 * Exposes a get and set reference to the main metadata editor user control.
 */
using Brivitro.App.UserControls.WindowControls;

namespace Brivitro.App.Forms;

public interface IMetadataEditorUserControlProvider
{
    IMetadataEditorUserControl MainControl { get; set; }
}
