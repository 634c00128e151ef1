/*
 * Carries the breadcrumb node's Tag into the paint arguments, so a painter can tell which tree
 * node it is drawing.
 */
using DevExpress.Utils.Extensions;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using Brivitro.App.MenuTree.Controls;

namespace Brivitro.App.OverriddenControls
{
    /// <summary>
    /// Makes Tag parameter of BreadcrumNode accessible.
    /// </summary>
    public class NavigationBreadCrumbNodeObjectInfoArgs : BreadCrumbNodeObjectInfoArgs
    {
        public NavigationBreadCrumbNodeObjectInfoArgs(BreadCrumbEditViewInfo viewInfo)
            : base(viewInfo)
        {

        }

        public object Tag { get; private set; }

        /// <summary>
        /// Tag is refreshed on every Init and becomes null when the node info or its node is
        /// missing.
        /// </summary>
        public override void Init(BreadCrumbNodeInfo nodeInfo)
        {
            base.Init(nodeInfo);
            Tag = nodeInfo?.Node?.Tag;
        }
    }
}
