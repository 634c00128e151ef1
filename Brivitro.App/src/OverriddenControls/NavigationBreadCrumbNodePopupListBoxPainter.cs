/*
 * Paints breadcrumb dropdown items. A row whose node Tag is a SeparatorDBTreeNode is drawn as a
 * separator labelled with its Name across the item bounds. Every other row, the focus rectangle
 * and the list as a whole are left to the base painter.
 */
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.ViewInfo;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Models;
using Brivitro.App.Tools;

namespace Brivitro.App.OverriddenControls
{
    public class NavigationBreadCrumbNodePopupListBoxPainter : BreadCrumbNodePopupListBoxPainter
    {
        protected override void DrawFocusRect(ControlGraphicsInfoArgs info)
        {
            base.DrawFocusRect(info);
        }

        public override void Draw(ControlGraphicsInfoArgs info)
        {
            base.Draw(info);
        }

        /// <summary>
        /// Items that are not breadcrumb nodes, or whose Tag is anything else, fall through to
        /// default drawing.
        /// </summary>
        protected override void DrawItemCore(ControlGraphicsInfoArgs info, BaseListBoxViewInfo.ItemInfo itemInfo, ListBoxDrawItemEventArgs e)
        {
            var bcItemInfo = itemInfo as BreadCrumbNodePopupListBoxViewInfo.BreadCrumbNodeImageItemInfo;
            var breadCrumbNode = itemInfo.Item as DevExpress.XtraEditors.BreadCrumbNode;
            if (breadCrumbNode?.Tag is SeparatorDBTreeNode separatorDBTreeNode)
            {
                TreeListDrawHelpers.DrawSeparator(separatorDBTreeNode.Name, bcItemInfo.Bounds, info.Cache);
            }
            else
            {
                base.DrawItemCore(info, itemInfo, e);
            }
        }
    }
}
