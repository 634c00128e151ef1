/*
 * Builds a fixed-size dialog with a label and a progress bar that switches between marquee and
 * stepped modes. A cancel button, and an optional warning beside it, appear only when the settings
 * carry a cancellation token source. Callers set a range with SetProgress and advance it with
 * Step. They can record the position with SaveProgress and later reset it to that point plus an
 * offset with VerifyProgress. Clicking cancel only signals the token source, so closing the form
 * is left to whoever watches the token.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.CustomControls
{
    /// <summary>
    /// Small window with a label and a progress bar (stepped or marquee) and, when the work can be
    /// cancelled, a cancel button. Driven by <see cref="ProgressWaitFormInvoker"/>.
    /// </summary>
    public class ProgressWaitForm : Form
    {
        private readonly Label progressLabel;
        private readonly ProgressBar progressBar;
        private readonly Button cancelButton;
        private readonly ProgressWaitFormSettings settings;

        public ProgressWaitForm(ProgressWaitFormSettings settings)
        {
            // Null settings fall back to defaults, so the rest of the class reads this.settings
            // without null checks.
            this.settings = settings ?? new ProgressWaitFormSettings();

            Text = this.settings.FormTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // With no control box there is no close button, so the user can't dismiss the dialog
            // from its title bar.
            ControlBox = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 110);

            progressLabel = new Label { Location = new Point(12, 12), Size = new Size(376, 20), Text = this.settings.ProgressLabel };
            progressBar = new ProgressBar { Location = new Point(12, 38), Size = new Size(376, 20), Minimum = 0 };
            Controls.Add(progressLabel);
            Controls.Add(progressBar);

            // Without a token source, cancelButton stays null; that is harmless because only its
            // own Click handler touches it.
            if (this.settings.CancellationTokenSource != null)
            {
                cancelButton = new Button { Text = this.settings.ButtonText, Location = new Point(313, 72), Size = new Size(75, 26) };
                cancelButton.Click += CancelButton_Click;
                Controls.Add(cancelButton);

                if (!string.IsNullOrEmpty(this.settings.ButtonWarning))
                {
                    int left = 12;
                    if (this.settings.ShowWarningIcon)
                    {
                        Controls.Add(new PictureBox { Image = SystemIcons.Warning.ToBitmap(), SizeMode = PictureBoxSizeMode.Zoom, Location = new Point(12, 72), Size = new Size(24, 24) });
                        left = 42;
                    }
                    // The width 305 - left keeps the warning clear of the button at x 313; with
                    // the icon, left is 42 and the width is 263.
                    Controls.Add(new Label { Text = this.settings.ButtonWarning, Location = new Point(left, 68), Size = new Size(305 - left, 36) });
                }
            }
        }

        /// <summary>
        /// Position of the bar saved by <see cref="SaveProgress"/>.
        /// </summary>
        public int SavedPosition { get; private set; }

        public void SetLabel(string label)
        {
            if (label != null)
            {
                progressLabel.Text = label;
            }
        }

        public void SetMarquee()
        {
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        public void SetProgress(int maximum)
        {
            progressBar.Style = ProgressBarStyle.Continuous;
            // A negative maximum becomes 0, and the value restarts at 0 so each new range begins
            // empty.
            progressBar.Maximum = Math.Max(maximum, 0);
            progressBar.Value = 0;
        }

        public void Step(int steps)
        {
            // In marquee mode the position means nothing, so steps are ignored rather than stored.
            if (progressBar.Style != ProgressBarStyle.Marquee)
            {
                SetPosition(progressBar.Value + steps);
            }
        }

        public void SaveProgress()
        {
            SavedPosition = progressBar.Value;
        }

        /// <summary>
        /// Sets the bar to the saved position moved by <paramref name="steps"/>, whatever was stepped since.
        /// </summary>
        public void VerifyProgress(int steps)
        {
            if (progressBar.Style != ProgressBarStyle.Marquee)
            {
                // Example: saved at 4, stepped to 7, then VerifyProgress(2) sets 6.
                SetPosition(SavedPosition + steps);
            }
        }

        private void SetPosition(int position)
        {
            // The value is clamped because ProgressBar rejects a value outside its range; with
            // Maximum 10 and value 8, Step(5) gives 10, and negative steps stop at 0.
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, position));
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Disabling the button stops repeat clicks from calling Cancel again.
            cancelButton.Enabled = false;
            progressLabel.Text = "Cancelling...";
            settings.CancellationTokenSource?.Cancel();
        }
    }
}
