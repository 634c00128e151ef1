/*
 * Holds one problem's title, message, details and optional exception, and carries out one handling
 * method on it: do nothing, log to the error log, show a dialog, or throw. Process records the
 * chosen method and then returns early, throws, logs, or calls Show. Show uses a plain MessageBox
 * when there are no details, and a sizable scrolling form when there are. HandlingMethod and
 * DialogResult are set as side effects, so after Process a caller can read back what happened. The
 * helpers at the end map a button set to its answers in order and pick the default answer.
 */
using Brivitro.CustomMessageBox;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Log.Error;
using Brivitro.Shared.Tools.Exceptions;
using System;
using System.Data.Common;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;

namespace Brivitro.App.Tools.Exceptions
{
    /// <summary>
    /// A message (with the exception behind it, when there is one) prepared for the user, and the
    /// way it was handled.
    /// </summary>
    public class HandlingResult : IHandlingResult
    {
        /// <summary>
        /// Without an exception, Exception stays null. The throwing methods then skip the rethrow
        /// and the database filter lets everything through.
        /// </summary>
        public HandlingResult(string title, string message, string details)
        {
            Title = title;
            Message = message;
            Details = details;
        }

        public HandlingResult(Exception exception, string title, string message, string details)
            : this(title, message, details)
        {
            Exception = exception;
        }

        public string Title { get; }

        public string Message { get; }

        public string Details { get; }

        /// <summary>
        /// Short form of the message, without technical details; shown where there is room only
        /// for one line (for example in a summary).
        /// </summary>
        public string MessageSimple { get; set; }

        public Exception Exception { get; }

        public HandlingMethodEnumeration.HandlingMethod? HandlingMethod { get; private set; }

        public DialogResult? DialogResult { get; private set; }

        /// <summary>
        /// Handles the message in the given way. Returns the button the user chose, or null when no
        /// dialog was shown. updateUI is called before a dialog is shown.
        /// </summary>
        public DialogResult? Process(HandlingMethodEnumeration.HandlingMethod handlingMethod, MessageBoxButtons buttons, MessageBoxIcon icon,
            int numberOfSelectedButton = 1, Action updateUI = null, Form owner = null, MessageBoxParameters parameters = null)
        {
            // The method is stored before any branch, even one that throws, so it is on record
            // however Process ends.
            HandlingMethod = handlingMethod;
            switch (handlingMethod)
            {
                case HandlingMethodEnumeration.HandlingMethod.NoAction:
                case HandlingMethodEnumeration.HandlingMethod.NoActionStoreExceptions:
                case HandlingMethodEnumeration.HandlingMethod.SHOW_SUMMARY:
                    return null;
                case HandlingMethodEnumeration.HandlingMethod.NoActionAndThrowIfOtherException:
                    // Any exception that is not a DbException is rethrown here with its original
                    // stack trace. A database error, or a result with no exception, continues and
                    // does nothing.
                    ThrowIfNotDbException();
                    return null;
                case HandlingMethodEnumeration.HandlingMethod.ShowMessageBoxAndThrowIfOtherException:
                    // This is the same filter, but a database error, or a result with no
                    // exception, is then shown to the user.
                    ThrowIfNotDbException();
                    return Show(buttons, icon, numberOfSelectedButton, updateUI, owner, parameters);
                case HandlingMethodEnumeration.HandlingMethod.ThrowAlways:
                    // With an exception, Capture().Throw() rethrows it with its original stack
                    // trace and the next throw is never reached. Without one, the ToString text
                    // becomes the message of a new InvalidOperationException.
                    if (Exception != null)
                    {
                        ExceptionDispatchInfo.Capture(Exception).Throw();
                    }
                    throw new InvalidOperationException(ToString());
                case HandlingMethodEnumeration.HandlingMethod.LogInErrorLog:
                case HandlingMethodEnumeration.HandlingMethod.PrepareHandlingDesktop:
                    // Both methods only log: no dialog is shown and DialogResult is not set here.
                    WriteToErrorLog();
                    return null;
                case HandlingMethodEnumeration.HandlingMethod.All:
                    WriteToErrorLog();
                    return Show(buttons, icon, numberOfSelectedButton, updateUI, owner, parameters);
                case HandlingMethodEnumeration.HandlingMethod.ShowErrorMessageBoxException:
                    // With the error icon this becomes an exception that carries the full text and
                    // keeps the original exception as its inner exception. Other icons log and
                    // answer as if the default button had been pressed, without showing anything;
                    // for example, YesNoCancel with button 2 answers No.
                    if (icon == MessageBoxIcon.Error)
                    {
                        throw new InvalidOperationException(ToString(), Exception);
                    }
                    WriteToErrorLog();
                    DialogResult = DefaultResult(buttons, numberOfSelectedButton);
                    return DialogResult;
                default:
                    // Any other method shows the dialog without writing to the error log.
                    return Show(buttons, icon, numberOfSelectedButton, updateUI, owner, parameters);
            }
        }

        /// <summary>
        /// Gives "Title: Message", with Details on the next line. For example, title "Import",
        /// message "Failed" and details "Timeout" give "Import: Failed" and then "Timeout". An
        /// empty title drops the prefix, and empty details add no line.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            if (!string.IsNullOrEmpty(Title))
            {
                builder.Append(Title).Append(": ");
            }
            builder.Append(Message);
            if (!string.IsNullOrEmpty(Details))
            {
                builder.AppendLine().Append(Details);
            }
            return builder.ToString();
        }

        private DialogResult? Show(MessageBoxButtons buttons, MessageBoxIcon icon, int numberOfSelectedButton, Action updateUI, Form owner, MessageBoxParameters parameters)
        {
            // The callback runs before either kind of dialog, so the caller can update its window
            // before the modal box blocks it.
            updateUI?.Invoke();
            // Any details switch to the custom form, which uses neither the icon nor parameters.
            if (!string.IsNullOrEmpty(Details))
            {
                DialogResult = ShowWithDetails(buttons, numberOfSelectedButton, owner);
                return DialogResult;
            }
            // Only the Image of parameters is read here, and only to choose the icon.
            if (parameters?.Image != null && icon == MessageBoxIcon.None)
            {
                icon = MessageBoxIcon.Information;
            }
            // With an owner the box is modal to that window; without one it is shown on its own.
            DialogResult = owner != null
                ? MessageBox.Show(owner, Message, Title, buttons, icon, DefaultButton(numberOfSelectedButton))
                : MessageBox.Show(Message, Title, buttons, icon, DefaultButton(numberOfSelectedButton));
            return DialogResult;
        }

        /// <summary>
        /// The message and its details in a text that scrolls, in a box within the screen however long they are, with the
        /// buttons under it.
        /// </summary>
        private DialogResult ShowWithDetails(MessageBoxButtons buttons, int numberOfSelectedButton, Form owner)
        {
            // The screen is taken from the owner's monitor, so the size limit fits where the
            // dialog appears. The size is capped at 720 by 480 or at the working area if that is
            // smaller; for example, a 1280 by 400 area gives 720 by 400.
            var screen = (owner != null ? Screen.FromControl(owner) : Screen.PrimaryScreen).WorkingArea;
            using var form = new Form
            {
                Text = Title, StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false,
                Size = new System.Drawing.Size(Math.Min(720, screen.Width), Math.Min(480, screen.Height))
            };
            // Button captions are the enum names, such as OK or Yes. Each button carries its
            // DialogResult, so a click closes the form with that answer.
            var boxButtons = Results(buttons).Select(result => new Button { Text = result.ToString(), DialogResult = result }).ToArray();
            var buttonsPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            // The panel lays out from the right, so adding the buttons in reverse shows them in
            // their natural order: OK and then Cancel, from left to right.
            buttonsPanel.Controls.AddRange(Enumerable.Reverse(boxButtons).ToArray());
            // The text box is added before the bottom panel because docking is laid out starting
            // from the last added control. The panel therefore takes its strip first, and the text
            // box fills what remains.
            form.Controls.Add(new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical,
                Text = Message + Environment.NewLine + Environment.NewLine + Details });
            form.Controls.Add(buttonsPanel);
            // First always finds a match because DefaultResult returns an element of the same
            // Results array the buttons were built from.
            form.AcceptButton = boxButtons.First(x => x.DialogResult == DefaultResult(buttons, numberOfSelectedButton));
            form.ActiveControl = (Button)form.AcceptButton;
            // Closing the form from its title bar returns Cancel, and the using statement disposes
            // the form once ShowDialog returns.
            return owner != null ? form.ShowDialog(owner) : form.ShowDialog();
        }

        private void ThrowIfNotDbException()
        {
            // A result with no exception passes, as does any exception derived from DbException.
            if (Exception != null && !(Exception is DbException))
            {
                ExceptionDispatchInfo.Capture(Exception).Throw();
            }
        }

        private void WriteToErrorLog()
        {
            // A null Title is logged as "Error". Details and the exception text may be null
            // entries in the additional data.
            ErrorLog.WriteExecutionLog(Title ?? "Error", additionalData: new[] { Message, Details, Exception?.ToString() });
        }

        private static MessageBoxDefaultButton DefaultButton(int numberOfSelectedButton)
        {
            // Values other than 2 and 3, including 0 and negative numbers, choose the first
            // button.
            switch (numberOfSelectedButton)
            {
                case 2:
                    return MessageBoxDefaultButton.Button2;
                case 3:
                    return MessageBoxDefaultButton.Button3;
                default:
                    return MessageBoxDefaultButton.Button1;
            }
        }

        /// <summary>
        /// The answer a user would give by pressing the default button.
        /// </summary>
        private static DialogResult DefaultResult(MessageBoxButtons buttons, int numberOfSelectedButton)
        {
            var results = Results(buttons);
            // The number is clamped into the range of buttons and then made zero-based. For YesNo,
            // 3 gives min(3, 2) - 1 = 1, which is No; 0 is raised to 1 and gives index 0, which is
            // Yes.
            var index = Math.Min(Math.Max(numberOfSelectedButton, 1), results.Length) - 1;
            return results[index];
        }

        /// <summary>
        /// The answers of the buttons, in their order.
        /// </summary>
        private static DialogResult[] Results(MessageBoxButtons buttons)
        {
            // OK, and any button set not listed here, gives a single OK answer.
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    return new[] { System.Windows.Forms.DialogResult.OK, System.Windows.Forms.DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore:
                    return new[] { System.Windows.Forms.DialogResult.Abort, System.Windows.Forms.DialogResult.Retry, System.Windows.Forms.DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel:
                    return new[] { System.Windows.Forms.DialogResult.Yes, System.Windows.Forms.DialogResult.No, System.Windows.Forms.DialogResult.Cancel };
                case MessageBoxButtons.YesNo:
                    return new[] { System.Windows.Forms.DialogResult.Yes, System.Windows.Forms.DialogResult.No };
                case MessageBoxButtons.RetryCancel:
                    return new[] { System.Windows.Forms.DialogResult.Retry, System.Windows.Forms.DialogResult.Cancel };
                default:
                    return new[] { System.Windows.Forms.DialogResult.OK };
            }
        }
    }
}
