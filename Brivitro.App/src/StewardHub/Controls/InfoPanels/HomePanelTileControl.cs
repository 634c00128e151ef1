using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.StewardHub.Controls.InfoPanels
{
    /// <summary>
    /// A tile of the steward hub's home page: an icon, a header, a description of the module and
    /// a link that opens it.
    /// </summary>
    public class HomePanelTileControl : UserControl
    {
        private readonly PictureBox iconPictureBox;
        private readonly LabelControl headerLabel;
        private readonly LabelControl descriptionLabel;
        private readonly LabelControl linkLabel;

        /// <summary>Raised when the tile's link is clicked.</summary>
        public event Action LinkClickEvent;

        public HomePanelTileControl()
        {
            iconPictureBox = new PictureBox { Dock = DockStyle.Left, Width = 32, SizeMode = PictureBoxSizeMode.CenterImage, Name = "iconPictureBox" };
            headerLabel = new LabelControl { Dock = DockStyle.Top, Name = "headerLabel", AutoSize = false, Height = 22 };
            descriptionLabel = new LabelControl { Dock = DockStyle.Fill, Name = "descriptionLabel", AutoSize = false, AllowHtmlString = true };
            linkLabel = new LabelControl { Dock = DockStyle.Bottom, Name = "linkLabel", AutoSize = false, Height = 22, AllowHtmlString = true };
            Controls.Add(descriptionLabel);
            Controls.Add(headerLabel);
            Controls.Add(linkLabel);
            Controls.Add(iconPictureBox);
            Size = new Size(320, 140);
            linkLabel.HyperlinkClick += (s, e) => LinkClickEvent?.Invoke();
        }

        public string Header
        {
            get => headerLabel.Text;
            set => headerLabel.Text = value;
        }

        public string Description
        {
            get => descriptionLabel.Text;
            set => descriptionLabel.Text = value;
        }

        public Image Icon
        {
            get => iconPictureBox.Image;
            set => iconPictureBox.Image = value;
        }

        /// <summary>The caption of the link; it is shown as a link.</summary>
        public string LinkText
        {
            get => linkText;
            set
            {
                linkText = value;
                linkLabel.Text = $"<href>{value}</href>";
            }
        }

        private string linkText;
    }
}
