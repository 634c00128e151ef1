/*
 * Defines the link-click callback and the shared editor contract; the link color is recomputed on
 * each read, depending on whether the current skin is dark.
 */
using System.Drawing;
using Brivitro.App.Tools.UI;

namespace Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls
{
    public delegate void HyperlinkClickedHandler(object objectToOpen);

    public interface IHyperLinkedEditor
    {
        void ClickHyperLink(object objectToOpen);
        void ShowContextMenu();

        static Color HyperLinkForeColor => System.Drawing.ColorTranslator.FromHtml(SkinsManager.IsCurrentSkinDark ? "#4CC2FF" : "#0067C0");
    }
}
