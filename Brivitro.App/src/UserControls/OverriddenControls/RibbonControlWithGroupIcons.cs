/*
 * Installs custom view-info classes at three levels, ribbon, panel and page group, so every page
 * group of this ribbon is laid out by MyRibbonPageGroupViewInfo. Each level overrides only its
 * factory method and passes itself to the next one. GroupImages is a read-only reference to a
 * dictionary that callers fill.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;

namespace Brivitro.App.UserControls.OverriddenControls
{
    /// <summary>
    /// Ribbon whose page groups can show an image with a tooltip next to their caption; the
    /// images are kept by group Name.
    /// </summary>
    public class RibbonControlWithGroupIcons : RibbonControl
    {
        public System.Collections.Generic.Dictionary<string, ImageData> GroupImages { get; } = new System.Collections.Generic.Dictionary<string, ImageData>();

        protected override RibbonViewInfo CreateViewInfo()
        {
            return new MyRibbonViewInfo(this);
        }
    }

    public class MyRibbonViewInfo : RibbonViewInfo
    {
        public MyRibbonViewInfo(RibbonControlWithGroupIcons ribbonControl) : base(ribbonControl) { }

        protected override RibbonPanelViewInfo CreatePanelInfo()
        {
            return new MyRibbonPanelViewInfo(this);
        }
    }

    public class MyRibbonPanelViewInfo : RibbonPanelViewInfo
    {
        public MyRibbonPanelViewInfo(MyRibbonViewInfo viewInfo) : base(viewInfo) { }

        protected override RibbonPageGroupViewInfo CreateGroupViewInfo(RibbonPageGroup group)
        {
            // ViewInfo is the MyRibbonViewInfo passed to the constructor, so for panels created by
            // it the cast yields that instance.
            return new MyRibbonPageGroupViewInfo(ViewInfo as MyRibbonViewInfo, group);
        }
    }
}
