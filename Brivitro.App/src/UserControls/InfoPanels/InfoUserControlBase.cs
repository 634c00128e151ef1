using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.InfoPanels
{
    /// <summary>
    /// A coloured strip with a status icon and a message. Subclasses choose the colours and the
    /// icon; the base shows no icon.
    /// </summary>
    public abstract class InfoUserControlBase : UserControl
    {
        protected readonly Label infoLabel;
        protected readonly PictureBox iconPictureBox;

        protected abstract Color PanelBackgroundColor { get; }
        protected abstract Color PanelForeColor { get; }
        protected virtual Image IconStatus => null;

        protected InfoUserControlBase()
        {
            iconPictureBox = new PictureBox { Dock = DockStyle.Left, Width = 24, SizeMode = PictureBoxSizeMode.CenterImage, Name = "iconPictureBox" };
            infoLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true, Name = "infoLabel" };
            Controls.Add(infoLabel);
            Controls.Add(iconPictureBox);
            Height = 28;
        }

        /// <summary>The message shown in the strip.</summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get => infoLabel.Text;
            set => infoLabel.Text = value;
        }

        /// <summary>Colours and icon are read when the control is created, so they follow the skin in use then.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            BackColor = PanelBackgroundColor;
            infoLabel.ForeColor = PanelForeColor;
            iconPictureBox.Image = IconStatus;
            iconPictureBox.Visible = IconStatus != null;
        }
    }
}
