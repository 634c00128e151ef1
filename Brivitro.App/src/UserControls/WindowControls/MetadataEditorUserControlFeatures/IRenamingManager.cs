/*
 * Declares renaming: UpdateTitle takes a DevExpress TextEdit, and StartRenamingFocusedNode takes
 * nothing.
 */
using DevExpress.XtraEditors;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures
{
    public interface IRenamingManager
    {
        void UpdateTitle(TextEdit textEdit);

        void StartRenamingFocusedNode();
    }
}
