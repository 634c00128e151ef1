using System;
using DevExpress.Utils.Menu;

namespace Brivitro.App.Tools.Hyperlinks
{
    /// <summary>
    /// The items of the context menu of a hyperlinked editor (copy the text, copy or share the
    /// link, open the object in the portal). Callers look the open-in-web item up by its caption.
    /// </summary>
    public static class HyperlinkPopupHelper
    {
        public const string CopyTextCaption = "Copy text";

        public const string CopyLinkCaption = "Copy link";

        public const string ShareLinkCaption = "Share link";

        public const string OpenInWebCaption = "Open in Brivitro Portal";

        public static DXMenuItem GetCopyTextButton(EventHandler handler)
        {
            return new DXMenuItem(CopyTextCaption, handler);
        }

        public static DXMenuItem GetCopyLinkButton(EventHandler handler)
        {
            return new DXMenuItem(CopyLinkCaption, handler);
        }

        public static DXMenuItem GetShareLinkButton(EventHandler handler)
        {
            return new DXMenuItem(ShareLinkCaption, handler);
        }

        public static DXMenuItem GetOpenInWebButton(EventHandler handler)
        {
            return new DXMenuItem(OpenInWebCaption, handler);
        }
    }
}
