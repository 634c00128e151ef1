/*
 * A warning-styled info panel with the skin's warning background and a warning icon, which also
 * exposes its label's font as a designable property.
 */
using Brivitro.App.Tools.UI;
using System.ComponentModel;
using System.Drawing;

namespace Brivitro.App.UserControls.InfoPanels
{
    public class WarningInfoUserControl : InfoUserControlBase
    {
        protected override Color PanelBackgroundColor => SkinsManager.CurrentSkin.WarningInfoPanelBackColor;
        protected override Color PanelForeColor => SkinsManager.CurrentSkin.DisabledFunctionalitiesForeColor;
        protected override Image IconStatus => Resources.Resources.warning_16;

        /// <summary>
        /// No backing field: reads and writes go straight to infoLabel.Font, and the attributes
        /// show it in the property grid and write it into designer code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        public Font LabelFont
        {
            get
            {
                return infoLabel.Font;
            }
            set
            {
                infoLabel.Font = value;
            }
        }
    }
}
