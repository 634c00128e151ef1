using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.LoginFormTools
{
    partial class LoginFormNew
    {
        private LabelControl titleLabelControl;
        private LabelControl userInfoLabelControl;
        private LabelControl messageLabelControl;
        private Panel repositoryPanel;
        private LabelControl serverLabelControl;
        private TextEdit serverTextEdit;
        private LabelControl databaseLabelControl;
        private TextEdit databaseTextEdit;
        private SimpleButton connectSimpleButton;
        private SimpleButton cancelSimpleButton;

        private void InitializeComponent()
        {
            titleLabelControl = new LabelControl();
            userInfoLabelControl = new LabelControl();
            messageLabelControl = new LabelControl();
            repositoryPanel = new Panel();
            serverLabelControl = new LabelControl();
            serverTextEdit = new TextEdit();
            databaseLabelControl = new LabelControl();
            databaseTextEdit = new TextEdit();
            connectSimpleButton = new SimpleButton();
            cancelSimpleButton = new SimpleButton();
            SuspendLayout();

            titleLabelControl.Name = "titleLabelControl";
            titleLabelControl.Text = "Sign in to Brivitro";
            titleLabelControl.Location = new Point(24, 20);
            titleLabelControl.Size = new Size(500, 24);

            userInfoLabelControl.Name = "userInfoLabelControl";
            userInfoLabelControl.Location = new Point(24, 52);
            userInfoLabelControl.Size = new Size(500, 20);

            messageLabelControl.Name = "messageLabelControl";
            messageLabelControl.Location = new Point(24, 80);
            messageLabelControl.Size = new Size(500, 40);

            serverLabelControl.Name = "serverLabelControl";
            serverLabelControl.Text = "Server:";
            serverLabelControl.Location = new Point(0, 8);
            serverLabelControl.Size = new Size(90, 20);
            serverTextEdit.Name = "serverTextEdit";
            serverTextEdit.Location = new Point(100, 5);
            serverTextEdit.Size = new Size(380, 20);
            databaseLabelControl.Name = "databaseLabelControl";
            databaseLabelControl.Text = "Database:";
            databaseLabelControl.Location = new Point(0, 40);
            databaseLabelControl.Size = new Size(90, 20);
            databaseTextEdit.Name = "databaseTextEdit";
            databaseTextEdit.Location = new Point(100, 37);
            databaseTextEdit.Size = new Size(380, 20);
            repositoryPanel.Name = "repositoryPanel";
            repositoryPanel.Location = new Point(24, 130);
            repositoryPanel.Size = new Size(500, 70);
            repositoryPanel.Controls.Add(serverLabelControl);
            repositoryPanel.Controls.Add(serverTextEdit);
            repositoryPanel.Controls.Add(databaseLabelControl);
            repositoryPanel.Controls.Add(databaseTextEdit);

            connectSimpleButton.Name = "connectSimpleButton";
            connectSimpleButton.Text = "Connect";
            connectSimpleButton.Location = new Point(344, 220);
            connectSimpleButton.Size = new Size(85, 26);
            connectSimpleButton.Click += ConnectSimpleButton_Click;

            cancelSimpleButton.Name = "cancelSimpleButton";
            cancelSimpleButton.Text = "Cancel";
            cancelSimpleButton.Location = new Point(439, 220);
            cancelSimpleButton.Size = new Size(85, 26);
            cancelSimpleButton.Click += CancelSimpleButton_Click;

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(550, 265);
            Controls.Add(titleLabelControl);
            Controls.Add(userInfoLabelControl);
            Controls.Add(messageLabelControl);
            Controls.Add(repositoryPanel);
            Controls.Add(connectSimpleButton);
            Controls.Add(cancelSimpleButton);
            AcceptButton = connectSimpleButton;
            CancelButton = cancelSimpleButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LoginFormNew";
            Text = "Brivitro";
            Shown += LoginFormNew_Shown;
            ResumeLayout(false);
        }
    }
}
