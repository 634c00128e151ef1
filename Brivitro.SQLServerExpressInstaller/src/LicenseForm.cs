/*
 * Shows the license terms in a read-only rich text box, with an Accept button that closes the
 * dialog with DialogResult.OK. A label below it holds the privacy phrase as a clickable link. The
 * text comes from the first matching RTF file found anywhere under the extracted installer
 * directory, or from an embedded resource when no such file exists. Clicks on links in the label
 * or in the license text go to the shell to open. If that fails, a message asks the user to copy
 * the link manually.
 */
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Reflection;

namespace Brivitro.SQLServerExpressInstaller
{
    public class LicenseForm : Form
    {
        private System.ComponentModel.IContainer components;
        private RichTextBox richTextBox;
        private Button button1;
        private LinkLabel linkLabel;

        /// <summary>
        /// Manifest resource name of the embedded fallback license. It must match the name under
        /// which the RTF is embedded.
        /// </summary>
        private const string LICENSE_FILE_PATH = "Brivitro.SQLServerExpressInstaller.LICENSE_EXPR.RTF";
        private const string LICENSE_FILE_NAME = "LICENSE_EXPR.RTF";
        private const string LINK_PRIVACY = "Privacy Statement";
        private const string LINK_PRIVACY_ADDRESS = "https://privacy.microsoft.com/en-us/privacystatement";
        private const string LINK_MESSAGE = "By clicking the \"Accept\" button, I acknowledge that I accept the License Terms and Privacy Statement.";

        public LicenseForm()
        {
            this.InitializeComponent();
            this.AddLink();
        }

        /// <summary>
        /// The search is recursive and throws if the directory does not exist. FirstOrDefault takes
        /// the first match in the order GetFiles returns.
        /// </summary>
        public LicenseForm(string extractedInstallerDirectory)
        {
            this.InitializeComponent();
            this.AddLink();

            var licenseFile = Directory.GetFiles(extractedInstallerDirectory, LICENSE_FILE_NAME, SearchOption.AllDirectories).FirstOrDefault();

            if (!string.IsNullOrEmpty(licenseFile) && File.Exists(licenseFile))
            {
                this.richTextBox.LoadFile(licenseFile);
            }
            else
            {
                var executingAssembly = Assembly.GetExecutingAssembly();
                using (var licenseFileStream = executingAssembly.GetManifestResourceStream(LICENSE_FILE_PATH))
                {
                    this.richTextBox.LoadFile(licenseFileStream, RichTextBoxStreamType.RichText);
                }
            }
        }

        /// <summary>
        /// Marks only the privacy phrase inside the label text as a link and stores the address as
        /// LinkData, which linkLabelLinkClicked reads back. InitializeComponent must run first,
        /// because it creates the controls and sets the label text.
        /// </summary>
        private void AddLink()
        {
            int indexA = this.linkLabel.Text.IndexOf(LINK_PRIVACY);
            this.linkLabel.Links.Add(indexA, LINK_PRIVACY.Length, LINK_PRIVACY_ADDRESS);

            this.linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelLinkClicked);
            this.richTextBox.LinkClicked += new LinkClickedEventHandler(this.RichTextBoxLinkClicked);
        }

        /// <summary>
        /// Opens, through the shell, a URL that the rich text box detected in the license text. Any
        /// exception is caught and shown to the user instead.
        /// </summary>
        private void RichTextBoxLinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = e.LinkText,
                    Verb = "Open",
                    WindowStyle = ProcessWindowStyle.Normal,
                    UseShellExecute = true
                };

                Process.Start(psi);
            }
            catch
            {
                MessageBox.Show($"Could not open the link '{e.LinkText}'. Copy the link and paste it to your web browser manually.");
            }
        }

        private void linkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // When no link data is present, link stays null. Process.Start then throws, and the
            // catch below reports the failure.
            var link = e?.Link?.LinkData as string;

            try
            {
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = link,
                    Verb = "Open",
                    WindowStyle = ProcessWindowStyle.Normal,
                    UseShellExecute = true
                };

                Process.Start(psi);
            }
            catch
            {
                MessageBox.Show($"Could not open the link '{link}'. Copy the link and paste it to your web browser manually.");
            }
        }

        /// <summary>
        /// Pressing Enter triggers Accept, and focus starts on that button.
        /// </summary>
        private void LicenseForm_Load(object sender, EventArgs e)
        {
            this.Focus();
            this.BringToFront();
            this.AcceptButton = this.button1;
            this.button1.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label's LinkArea starts empty, so no text is a link until AddLink adds the privacy
        /// range.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(LicenseForm));
            this.richTextBox = new RichTextBox();
            this.button1 = new Button();
            this.linkLabel = new LinkLabel();
            this.SuspendLayout();
            // 
            // richTextBox
            // 
            this.richTextBox.Location = new Point(12, 12);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.ReadOnly = true;
            this.richTextBox.Size = new Size(913, 727);
            this.richTextBox.TabIndex = 0;
            this.richTextBox.Text = "";
            // 
            // button1
            // 
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(850, 745);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "Accept";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // linkLabel
            // 
            this.linkLabel.AutoSize = true;
            this.linkLabel.LinkArea = new LinkArea(0, 0);
            this.linkLabel.Location = new Point(12, 749);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new Size(543, 15);
            this.linkLabel.TabIndex = 4;
            this.linkLabel.Text = LINK_MESSAGE;
            // 
            //LicenseForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(937, 773);
            this.Controls.Add(this.linkLabel);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.richTextBox);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "LicenseForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Microsoft SQL Server License Terms";
            this.Load += new EventHandler(this.LicenseForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
