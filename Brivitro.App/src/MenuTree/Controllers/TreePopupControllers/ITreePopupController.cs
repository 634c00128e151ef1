/*
 * One method that receives the DBTreeNode pressed in the tree list.
 */
namespace Brivitro.App.MenuTree.Controllers.TreePopupControllers
{
    public interface ITreePopupController
    {
        void TreeListMouseDown(DBTreeNode dBTreeListNode);
    }
}
