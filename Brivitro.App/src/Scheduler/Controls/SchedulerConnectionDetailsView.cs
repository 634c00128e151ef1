/*
 * Switches one panel between a double-click prompt and a two-line host and user summary of a
 * DatabaseRow. Both labels fill the whole control and only one is visible at a time.
 * ShowConnectionDetails and HideTaskDetailsAndShowDoubleClickInfo flip between them, and either
 * can be called any number of times in any order.
 */
using Brivitro.App.Classes.Synchronize;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Controls
{
    /// <summary>
    /// Connection of the selected task's database; until a task is opened it asks for a
    /// double-click.
    /// </summary>
    public class SchedulerConnectionDetailsView : UserControl, ISchedulerConnectionDetailsView
    {
        private readonly LabelControl doubleClickInfoLabelControl;
        private readonly LabelControl connectionLabelControl;

        public SchedulerConnectionDetailsView()
        {
            doubleClickInfoLabelControl = new LabelControl
            {
                Name = "doubleClickInfoLabelControl",
                Dock = DockStyle.Fill,
                Text = "Double-click a task to see its connection details."
            };
            // Starts hidden, so the prompt is what shows until ShowConnectionDetails is first
            // called.
            connectionLabelControl = new LabelControl { Name = "connectionLabelControl", Dock = DockStyle.Fill, Visible = false };
            Controls.Add(connectionLabelControl);
            Controls.Add(doubleClickInfoLabelControl);
        }

        public void HideTaskDetailsAndShowDoubleClickInfo()
        {
            connectionLabelControl.Visible = false;
            doubleClickInfoLabelControl.Visible = true;
        }

        public void ShowConnectionDetails(DatabaseRow databaseRow)
        {
            // A null row still switches to the details label, which is then blank rather than
            // showing the prompt again.
            connectionLabelControl.Text = databaseRow == null
                ? string.Empty
                : $"Host: {databaseRow.Host}{System.Environment.NewLine}User: {databaseRow.User}";
            // The text is set before the switch, so the label never appears with its previous
            // task's host and user.
            doubleClickInfoLabelControl.Visible = false;
            connectionLabelControl.Visible = true;
        }
    }
}
