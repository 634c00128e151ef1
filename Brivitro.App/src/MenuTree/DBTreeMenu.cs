/*
 * Base for the navigation tree menus: holds the tree of nodes being shown, the list control that
 * displays it and the two navigation controllers given at construction, and can report whether the
 * tree has nodes and clear it. Subclasses replace DBTree with their own tree type and add loading.
 */
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.MenuTree.Controls;
using System.Linq;

namespace Brivitro.App.MenuTree
{
    public class DBTreeMenu
    {
        protected DBTree DBTree { get; set; }
        protected readonly INavigationController navigationController;
        protected readonly INavigationDataLayerController navigationDataLayerController;
        protected MenuTreeList treeList;

        /// <summary>
        /// False when the tree is null or empty.
        /// </summary>
        public bool AnyNodes
        {
            get
            {
                var treeList = DBTree;
                if (treeList == null)
                    return false;
                return DBTree != null && treeList.Any();
            }
        }

        public DBTreeMenu(MenuTreeList treeList, INavigationController navigationController, INavigationDataLayerController menuDataLayerController)
        {
            DBTree = new DBTree();
            this.treeList = treeList; 
            this.navigationDataLayerController = menuDataLayerController;
            this.navigationController = navigationController;
        }

        public virtual void ClearData()
        {
            // Does nothing when DBTree is null.
            DBTree?.Clear();
        }
    }
}
