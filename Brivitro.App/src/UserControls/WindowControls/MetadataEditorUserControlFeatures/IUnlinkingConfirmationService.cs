/*
 * Declares three bool-returning unlinking confirmations, keyed by a name and type, by selected
 * rows of a ColumnView, or by a linked object with its owner. In each overload the owner form is
 * optional and defaults to null.
 */
using DevExpress.XtraGrid.Views.Base;
using Brivitro.Shared.Enums;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures
{
    public interface IUnlinkingConfirmationService
    {
        bool ConfirmUnlinking(string name, SharedObjectTypeEnum.ObjectType objectType, Form owner = null);
        bool ConfirmUnlinking(int[] selectedRows, ColumnView gridView, SharedObjectTypeEnum.ObjectType objectType, Form owner = null);
        bool ConfirmUnlinking(string linkedObjectName, SharedObjectTypeEnum.ObjectType linkedObjectType, string linkOwnerName, SharedObjectTypeEnum.ObjectType linkOwnerObjectType, Form owner = null);
    }
}
