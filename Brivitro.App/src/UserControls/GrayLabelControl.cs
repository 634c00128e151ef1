/*
 * A 24-pixel-high label in Courier New that accepts HTML strings. The designer colours are
 * replaced by the current skin's colours at construction.
 */
using System.Drawing;
using Brivitro.App.Tools.UI;
using System.Windows.Forms;

namespace Brivitro.App.UserControls
{
    public class GrayLabelControl : DevExpress.XtraEditors.LabelControl
    {
        public GrayLabelControl()
        {
            this.InitializeComponent();
            // SetColors runs after InitializeComponent, so the skin's colours are assigned last.
            this.SetColors();
        }

        private void SetColors()
        {
            BackColor = SkinsManager.CurrentSkin.DDLExampleBackColor;
            ForeColor = SkinsManager.CurrentSkin.DDLExampleForeColor;
        }

        private void InitializeComponent()
        {
            // 
            // grayLabelControl
            // 
            this.SuspendLayout();
            this.AllowHtmlString = true;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.Appearance.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(57)))), ((int)(((byte)(57)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.MaximumSize = new Size(0, 24);
            this.MinimumSize = new Size(0, 24);
            this.Padding = new Padding(4);
            this.Size = new System.Drawing.Size(0, 24);
            this.ResumeLayout(false);
        }
    }
}
