/*
 * Navigation controller over two trees: SetControls takes the containers and content menu views,
 * and LoadContentTree loads content for a container node.
 */
using Brivitro.App.MenuTree.Views;

namespace Brivitro.App.MenuTree.Controllers
{
    public interface IDoubleTreeNavigationController : INavigationController
    {
        void SetControls(ContainersMenuControl containersMenuControl, ContentMenuControl contentMenuControl);
        void LoadContentTree(DBTreeNode containerNode);
    }
}
