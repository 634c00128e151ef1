/*
 * A single call that sets the breadcrumb from a DBTreeNode.
 */
using Brivitro.App.MenuTree;

namespace Brivitro.App.NavigationControl
{
    public interface IBreadCrumbsController
    {
        void SetBreadCrumb(DBTreeNode dbTreeNode);
    }
}
