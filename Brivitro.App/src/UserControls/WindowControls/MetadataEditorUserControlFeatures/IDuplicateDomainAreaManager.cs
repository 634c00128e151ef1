/*
 * Declares one Duplicate operation taking the source DBTreeNode plus the navigation data-layer
 * controller, menu progress controller and custom fields support supplied by the caller.
 */
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools.CustomFields;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures
{
    public interface IDuplicateDomainAreaManager
    {
        void Duplicate(DBTreeNode oldDBTreeNode, INavigationDataLayerController navigationDataLayerController, IMenuProgressController menuProgressController, CustomFieldsSupport customFieldsSupport);
    }
}
