using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace Brivitro.App.Tools.UI.Skins.Base
{
    /// <summary>
    /// Skin-dependent painting shared by the panels.
    /// </summary>
    public static class BaseSkin
    {
        /// <summary>
        /// Paints the label with the search highlight colour when <paramref name="highlight"/> is set,
        /// otherwise with the control colour of the current skin.
        /// </summary>
        public static void SetSearchHighlightOrDefault(LabelControl labelControl, bool highlight)
        {
            labelControl.Appearance.BackColor = highlight
                ? SkinsManager.CurrentSkin.SearchHighlightColor
                : SkinColors.ControlColorFromSystemColors;
        }

        /// <summary>
        /// Paints the tab header with the search highlight colour when <paramref name="highlight"/> is
        /// set, otherwise resets the header to its default look.
        /// </summary>
        public static void SetSearchHighlightOrDefault(XtraTabPage tabPage, bool highlight)
        {
            if (highlight)
            {
                tabPage.Appearance.Header.BackColor = SkinsManager.CurrentSkin.SearchHighlightColor;
            }
            else
            {
                tabPage.Appearance.Header.Reset();
            }
        }
    }
}
