using Brivitro.App.Licences;
using Brivitro.CustomControls;
using Brivitro.LicenseShared.Licenses.Enums;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.Forms
{
    /// <summary>
    /// Tells the user that Data Profiling is not part of the licence.
    /// </summary>
    public class UpgradeDataProfilingForm : BaseXtraForm
    {
        public UpgradeDataProfilingForm()
        {
            Text = "Data Profiling";
            Size = new Size(440, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            var messageLabelControl = new LabelControl
            {
                Name = "messageLabelControl",
                AutoSize = false,
                Location = new Point(12, 12),
                Size = new Size(400, 70),
                Text = Functionalities.GetUnavailableActionMessage(FunctionalityEnum.Functionality.DataProfiling)
            };
            var okSimpleButton = new SimpleButton { Name = "okSimpleButton", Text = "OK", Location = new Point(332, 92), Size = new Size(80, 26), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { messageLabelControl, okSimpleButton });
            AcceptButton = okSimpleButton;
            CancelButton = okSimpleButton;
        }
    }
}
