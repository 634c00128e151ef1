using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Forms
{
    partial class SchedulerAddTasksView
    {
        private Panel stepPanel;
        private Panel buttonsPanel;
        private SimpleButton backSimpleButton;
        private SimpleButton nextSimpleButton;
        private SimpleButton cancelSimpleButton;

        private void InitializeComponent()
        {
            stepPanel = new Panel();
            buttonsPanel = new Panel();
            backSimpleButton = new SimpleButton();
            nextSimpleButton = new SimpleButton();
            cancelSimpleButton = new SimpleButton();
            SuspendLayout();

            stepPanel.Name = "stepPanel";
            stepPanel.Dock = DockStyle.Fill;

            backSimpleButton.Name = "backSimpleButton";
            backSimpleButton.Text = "< Back";
            backSimpleButton.Size = new Size(85, 26);
            backSimpleButton.Location = new Point(560, 7);
            backSimpleButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            backSimpleButton.Click += BackSimpleButton_Click;

            nextSimpleButton.Name = "nextSimpleButton";
            nextSimpleButton.Text = "Next >";
            nextSimpleButton.Size = new Size(85, 26);
            nextSimpleButton.Location = new Point(651, 7);
            nextSimpleButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            nextSimpleButton.Click += NextSimpleButton_Click;

            cancelSimpleButton.Name = "cancelSimpleButton";
            cancelSimpleButton.Text = "Cancel";
            cancelSimpleButton.Size = new Size(85, 26);
            cancelSimpleButton.Location = new Point(742, 7);
            cancelSimpleButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cancelSimpleButton.DialogResult = DialogResult.Cancel;

            buttonsPanel.Name = "buttonsPanel";
            buttonsPanel.Dock = DockStyle.Bottom;
            buttonsPanel.Height = 40;
            buttonsPanel.Controls.Add(backSimpleButton);
            buttonsPanel.Controls.Add(nextSimpleButton);
            buttonsPanel.Controls.Add(cancelSimpleButton);

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(840, 560);
            Controls.Add(stepPanel);
            Controls.Add(buttonsPanel);
            CancelButton = cancelSimpleButton;
            Name = "SchedulerAddTasksView";
            Text = "Add scheduler tasks";
            FormClosed += SchedulerAddTasksView_FormClosed;
            ResumeLayout(false);
        }
    }
}
