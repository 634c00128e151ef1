using System.Drawing;

namespace Brivitro.App.Tools.UI
{
    /// <summary>
    /// The colours of the current skin that stand in for the system colours (control back/fore
    /// colour and the focus colour), for controls that paint themselves.
    /// </summary>
    public static class SkinColors
    {
        /// <summary>
        /// The back colour of a control in the current skin.
        /// </summary>
        public static Color ControlColorFromSystemColors => SkinsManager.CurrentSkin.ControlBackColor;

        /// <summary>
        /// The fore colour of a control in the current skin.
        /// </summary>
        public static Color ControlForeColorFromSystemColors => SkinsManager.CurrentSkin.ControlForeColor;

        /// <summary>
        /// The back colour of a focused or selected row in the current skin.
        /// </summary>
        public static Color FocusColorFromSystemColors => SkinsManager.IsCurrentSkinDark
            ? Color.FromArgb(51, 79, 112)
            : SystemColors.GradientInactiveCaption;
    }
}
