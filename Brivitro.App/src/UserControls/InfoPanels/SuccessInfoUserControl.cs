/*
 * A success-styled info panel with the skin's green background, the shared panel text colour and a
 * green check icon.
 */
using Brivitro.App.Tools.UI;
using System.Drawing;

namespace Brivitro.App.UserControls.InfoPanels
{
    public class SuccessInfoUserControl : InfoUserControlBase
    {
        /// <summary>
        /// Looked up on the current skin at every read, not cached.
        /// </summary>
        protected override Color PanelBackgroundColor => SkinsManager.CurrentSkin.GreenBackColor;
        protected override Color PanelForeColor => SkinsManager.CurrentSkin.DisabledFunctionalitiesForeColor;
        protected override Image IconStatus => Resources.Resources.check_green_16;
    }
}
