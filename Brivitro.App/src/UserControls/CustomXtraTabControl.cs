/*
 * Two tab controls that mark Ctrl+Tab, Left and Right as handled in KeyDown, plus a tab page whose
 * client area takes system-derived skin colors. CustomXtraTabControl defaults to a borderless,
 * flat style with the same colors and its own look-and-feel. The bordered variant keeps the base
 * styling.
 */
using Brivitro.App.Tools.UI;

namespace Brivitro.App.UserControls
{
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraTab;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class CustomWithBordersXtraTabControl : XtraTabControl
    {
        private IContainer components;

        public CustomWithBordersXtraTabControl()
        {
            InitializeComponent();
        }

        private void CustomXtraTabControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl+Tab, Left and Right are marked handled; every other key passes through
            // unchanged.
            if ((e.Control && (e.KeyCode == Keys.Tab)) || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                e.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // CustomXtraTabControl
            // 
            this.KeyDown += new KeyEventHandler(this.CustomXtraTabControl_KeyDown);
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }

    public class CustomXtraTabControl : XtraTabControl
    {
        private IContainer components;

        /// <summary>
        /// The parameterless constructor chains with true, so a plain construction gets the
        /// borderless styling. C# overload resolution picks this constructor for a call with no
        /// arguments.
        /// </summary>
        public CustomXtraTabControl()
            : this(true)
        {
        }

        public CustomXtraTabControl(bool noBorders = true)
        {
            InitializeComponent();
            if (noBorders)
            {
                // Both the control border and the page border are removed.
                BorderStyle = BorderStyles.NoBorder;
                BorderStylePage = BorderStyles.NoBorder;
                LookAndFeel.Style = LookAndFeelStyle.Flat;
                ShowTabHeader = DefaultBoolean.True;
                BackColor = SkinColors.ControlColorFromSystemColors;
                // Each Use flag must be set, or the matching colour in Appearance is ignored.
                this.Appearance.Options.UseBackColor = true;
                ForeColor = SkinColors.ControlForeColorFromSystemColors;
                this.Appearance.Options.UseForeColor = true;
                // With the default look-and-feel switched off, the Flat style set above applies
                // instead of the application-wide default.
                LookAndFeel.UseDefaultLookAndFeel = false;
            }
        }

        private void CustomXtraTabControl_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Control && (e.KeyCode == Keys.Tab)) || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                e.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // CustomXtraTabControl
            // 
            this.KeyDown += new KeyEventHandler(this.CustomXtraTabControl_KeyDown);
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }

    public class CustomXtraTabPage : XtraTabPage
    {
        public CustomXtraTabPage()
        {
            // Colours go on PageClient, with their Use flags set, so that they take effect on the
            // page body.
            this.Appearance.PageClient.BackColor = SkinColors.ControlColorFromSystemColors;
            this.Appearance.PageClient.Options.UseBackColor = true;
            this.Appearance.PageClient.ForeColor = SkinColors.ControlForeColorFromSystemColors;
            this.Appearance.PageClient.Options.UseForeColor = true;
        }
    }
}
