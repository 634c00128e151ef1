/*
 * A neutral info panel that takes both colours from the current skin and keeps the base class's
 * status icon.
 */
using Brivitro.App.Tools.UI;
using System.Drawing;

namespace Brivitro.App.UserControls.InfoPanels
{
    public class InfoUserControl : InfoUserControlBase
    {
        protected override Color PanelBackgroundColor => SkinsManager.CurrentSkin.DisabledFunctionalitiesBackColor;
        protected override Color PanelForeColor => SkinsManager.CurrentSkin.DisabledFunctionalitiesForeColor;
    }
}
