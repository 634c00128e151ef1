/*
 * Draws a breadcrumb node caption with a tree icon in front of it when the node's Tag is a
 * DBTreeNode.
 */
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils.Extensions;
using System.Drawing;
using Brivitro.App.MenuTree;
using System.Windows.Forms.VisualStyles;
using DevExpress.XtraGrid.Controls;
using Brivitro.App.MenuTree.Controls;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Paint;

namespace Brivitro.App.OverriddenControls
{
    public class NavigationSkinBreadCrumbNodePainter : SkinBreadCrumbNodePainter
    {
        /// <summary>
        /// Default drawing is used for nodes without the extended info args, for nodes without a
        /// DBTreeNode tag, and for any node whose custom drawing throws.
        /// </summary>
        public override void DrawCaptionCore(BreadCrumbNodeObjectInfoArgs info)
        {
            var infoEx = info as NavigationBreadCrumbNodeObjectInfoArgs;
            if (infoEx == null || !(infoEx.Tag is DBTreeNode dbTreeNode))
            {
                base.DrawCaptionCore(info);
                return;
            }
            try
            {
                // The caption moves 16 pixels right to leave space for the icon at the left edge.
                info.PaintAppearance.DrawString(info.Cache, info.Caption, info.TextBounds.WithOffset(16, 0),
                    info.PaintAppearance.GetStringFormat(info.ViewInfo.DefaultTextOptions));

                Image image = MenuTreeListImageCollection.TreeMenuImageCollection.Images[MenuTreeImagesHelper.GetProperImageIndex(dbTreeNode)];
                // Centers the icon vertically: a 24-pixel-high node with a 16-pixel image gives an
                // offset of 4, and the icon sits 3 pixels in from the left.
                int yOffset = (info.Bounds.Height - image.Size.Height) / 2;
                var imageBounds = new Rectangle(info.Bounds.Location.X + 3, info.Bounds.Location.Y + yOffset,
                    image.Size.Width, image.Size.Height);
                info.Cache.DrawImage(image, imageBounds);
            }
            catch
            {
                base.DrawCaptionCore(info);
            }
        }
    }
}
