/*
 * A failure-styled info panel with the skin's red background, the shared panel text colour and an
 * error icon.
 */
using Brivitro.App.Tools.UI;
using System.Drawing;

namespace Brivitro.App.UserControls.InfoPanels
{
    public class FailInfoUserControl : InfoUserControlBase
    {
        /// <summary>
        /// Looked up on SkinsManager.CurrentSkin at every read, not cached.
        /// </summary>
        protected override Color PanelBackgroundColor => SkinsManager.CurrentSkin.RedBackColor;
        protected override Color PanelForeColor => SkinsManager.CurrentSkin.DisabledFunctionalitiesForeColor;
        protected override Image IconStatus => Resources.Resources.error_16;
    }
}
