/*
 * Widens breadcrumb nodes and swaps in the navigation painter and info args, so each node can show
 * a tree icon before its caption.
 */
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using Brivitro.App.MenuTree.Models;
using System.Drawing;

namespace Brivitro.App.OverriddenControls
{
    public class NavigationBreadCrumbEditViewInfo : BreadCrumbEditViewInfo
    {
        public NavigationBreadCrumbEditViewInfo(RepositoryItem item) : base(item) { }

        protected override BreadCrumbNodeObjectInfoArgs CreateBreadCrumbNodeObjectInfoArgs()
        {
            return new NavigationBreadCrumbNodeObjectInfoArgs(this);
        }

        protected override BaseBreadCrumbNodePainter CreateNodePainter()
        {
            return new NavigationSkinBreadCrumbNodePainter();
        }

        /// <summary>
        /// Adds 12 pixels to every node and 4 more to nodes without children, so an 80-pixel leaf
        /// becomes 96. This makes room for NavigationSkinBreadCrumbNodePainter, which shifts
        /// captions 16 pixels right to fit an icon. If the calculation throws, the unwidened base
        /// bounds are returned.
        /// </summary>
        protected override Rectangle CalcNodeBounds(DevExpress.XtraEditors.BreadCrumbNode node, Rectangle ownerBounds, Size captionSize, int left)
        {
            try
            {
                var nodeBounds = base.CalcNodeBounds(node, ownerBounds, captionSize, left);
                nodeBounds = nodeBounds.WithWidth(nodeBounds.Width + 12);
                if (node.ChildNodes.Count == 0)
                {
                    nodeBounds = nodeBounds.WithWidth(nodeBounds.Width + 4);
                }
                return nodeBounds;
            }
            catch
            {
                return base.CalcNodeBounds(node, ownerBounds, captionSize, left);
            }
        }
    }
}
