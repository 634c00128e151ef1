/*
 * Adds an icon beside each ribbon page group caption. MyRibbonPageGroupViewInfo looks up the icon
 * by group name in the ribbon's GroupImages dictionary and creates MyRibbonPanelGroupPainter. That
 * painter draws the default background, then draws the icon just right of the caption text,
 * top-aligned with it. A group with no entry gets no icon, and so does every group when the ribbon
 * is not a RibbonControlWithGroupIcons.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Drawing;
using DevExpress.XtraBars.Ribbon.ViewInfo;

namespace Brivitro.App.UserControls.OverriddenControls
{
    public class MyRibbonPageGroupViewInfo : RibbonPageGroupViewInfo
    {
        public MyRibbonPageGroupViewInfo(MyRibbonViewInfo viewInfo, RibbonPageGroup group) : base(viewInfo, group)
        {
        }

        private string GroupName { get { return PageGroup?.Name; } }
        public ImageData ImageData
        {
            // Returns null when the ribbon is of another type, has no image dictionary, or has no
            // key for this group.
            get { return (Ribbon as RibbonControlWithGroupIcons)?.GroupImages?.ContainsKey(GroupName) == true ? (Ribbon as RibbonControlWithGroupIcons)?.GroupImages[GroupName] : null; }
        }

        protected override RibbonPanelGroupPainter CreatePanelGroupPainter()
        {
            return new MyRibbonPanelGroupPainter();
        }
    }

    public class MyRibbonPanelGroupPainter : RibbonPanelGroupPainter
    {
        public MyRibbonPanelGroupPainter() : base()
        { }

        public override void DrawBackground(DevExpress.Utils.Drawing.ObjectInfoArgs e)
        {
            base.DrawBackground(e);

            // The cast relies on this painter being created only by
            // MyRibbonPageGroupViewInfo.CreatePanelGroupPainter.
            MyRibbonPageGroupViewInfo viewInfo = ((MyRibbonPageGroupViewInfo)((RibbonDrawInfo)e).ViewInfo);
            if (viewInfo.ImageData == null)
                return;

            System.Drawing.Image image = viewInfo.ImageData.Image;
            System.Drawing.Size imageSize = image.Size;

            GroupObjectInfoArgs info = viewInfo.GetDrawInfo();
            // The image is drawn only when it fits beside the caption text; e.g. text ending at 90
            // with a 16-wide image needs a caption right edge above 106, else nothing is drawn.
            if (info.TextBounds.Right + imageSize.Width < info.CaptionBounds.Right)
                e.Cache.DrawImage(image, GetImageRectangle(info.TextBounds, imageSize));
        }

        public override void DrawCaption(ObjectInfoArgs e, string caption, System.Drawing.Font font, System.Drawing.Brush brush, System.Drawing.Rectangle bounds, System.Drawing.StringFormat format)
        {
            base.DrawCaption(e, caption, font, brush, bounds, format);
        }

        public System.Drawing.Rectangle GetImageRectangle(System.Drawing.Rectangle textBounds, System.Drawing.Size imageSize)
        {
            // For example, text bounds with right edge 90 and top 5 and a 16x16 image give the
            // rectangle (90, 5, 16, 16).
            return new System.Drawing.Rectangle(textBounds.Right, textBounds.Top, imageSize.Width, imageSize.Height);
        }
    }
}
