using Brivitro.CustomControls;
using DevExpress.XtraEditors;
using Salesforce.Common;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.Forms.Salesforce
{
    /// <summary>
    /// Interactive sign-in to Salesforce (production or sandbox) in the user's browser session.
    /// The Salesforce client of this build cannot reach Salesforce, so the dialog reports that the
    /// sign-in page cannot be reached and no signed-in client is returned.
    /// </summary>
    public class SalesforceInteractiveSignInForm : BaseXtraForm
    {
        private const string PRODUCTION_LOGIN_URL = "https://login.salesforce.com";
        private const string SANDBOX_LOGIN_URL = "https://test.salesforce.com";

        private AuthenticationClient authenticationClient;

        public SalesforceInteractiveSignInForm(bool useSandbox)
        {
            Text = "Sign in to Salesforce";
            Size = new Size(460, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            string loginUrl = useSandbox ? SANDBOX_LOGIN_URL : PRODUCTION_LOGIN_URL;
            var messageLabelControl = new LabelControl
            {
                Name = "messageLabelControl",
                AutoSize = false,
                Location = new Point(12, 12),
                Size = new Size(420, 70),
                Text = $"The Salesforce sign-in page ({loginUrl}) cannot be reached from this build, so the interactive sign-in is not available."
            };
            var closeSimpleButton = new SimpleButton { Name = "closeSimpleButton", Text = "Close", Location = new Point(352, 92), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { messageLabelControl, closeSimpleButton });
            AcceptButton = closeSimpleButton;
            CancelButton = closeSimpleButton;
        }

        /// <summary>
        /// The signed-in client; null when the sign-in did not happen.
        /// </summary>
        public AuthenticationClient GetAuthenticationClient()
        {
            return authenticationClient;
        }
    }
}
