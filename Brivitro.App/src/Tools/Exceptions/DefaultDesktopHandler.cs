/*
 * Connects the IExceptionHandler interface to the desktop's GeneralExceptionHandling and
 * GeneralMessageBoxesHandling, so shared code can report problems without using Windows Forms
 * itself. Every call resolves its owner the same way: an owner passed to the call wins, and
 * otherwise the one fixed at construction is used. The message box methods also convert the shared
 * icon enum into the Windows Forms one before showing anything.
 */
using System;
using System.Windows.Forms;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Shared.Enums.DailogEnums;
using Brivitro.Shared.Tools.Exceptions;

namespace Brivitro.App.Tools.Exceptions
{
    /// <summary>
    /// The exception handler of the desktop program: errors and messages are shown over the
    /// owner given here, unless a call names another owner.
    /// </summary>
    public class DefaultDesktopHandler : IExceptionHandler
    {
        /// <summary>
        /// The owner may be null; calls that don't give their own owner then pass null on.
        /// </summary>
        public DefaultDesktopHandler(object owner = null)
        {
            Owner = owner;
        }

        public object Owner { get; }

        public void Handle(Exception ex, object owner = null)
        {
            // An owner given to this call takes precedence over the constructor's owner for this
            // call only.
            GeneralExceptionHandling.Handle(ex, owner ?? Owner);
        }

        public void Handle(Exception ex, string info, object owner = null)
        {
            GeneralExceptionHandling.Handle(ex, info, owner ?? Owner);
        }

        public IHandlingResult Handle(Exception ex, HandlingMethodEnumeration.HandlingMethod handlingMethod, bool isRepositoryConnection = true, object owner = null)
        {
            return GeneralExceptionHandling.Handle(ex, handlingMethod, isRepositoryConnection, owner ?? Owner);
        }

        public IHandlingResult Handle(Exception ex, string prefixMessage, string caption, IImportProgressManager progressManager, object owner = null)
        {
            return GeneralExceptionHandling.Handle(ex, prefixMessage, caption, progressManager, owner ?? Owner);
        }

        public DialogResultEnum.DialogResult ShowMessageBox(string message, string title, MessageBoxButtonsEnum.MessageBoxButtons buttons = MessageBoxButtonsEnum.MessageBoxButtons.Ok,
            MessageBoxIconEnum.MessageBoxIcon icon = MessageBoxIconEnum.MessageBoxIcon.Warning, string details = null, int numberOfSelectedButton = 1, object owner = null)
        {
            // An owner that isn't a Form becomes null through the as cast, so the box is shown
            // without an owner.
            GeneralMessageBoxesHandling.Show(message, title, MessageBoxButtons.OK, ToMessageBoxIcon(icon), details, numberOfSelectedButton, (owner ?? Owner) as Form);
            return DialogResultEnum.DialogResult.None;
        }

        public DialogResultEnum.DialogResult ShowMessageBox(IImportProgressManager progressManager, string message, string title = null,
            MessageBoxButtonsEnum.MessageBoxButtons buttons = MessageBoxButtonsEnum.MessageBoxButtons.Ok,
            MessageBoxIconEnum.MessageBoxIcon icon = MessageBoxIconEnum.MessageBoxIcon.Warning, string details = null, object owner = null)
        {
            GeneralMessageBoxesHandling.Show(progressManager, message, title, MessageBoxButtons.OK, ToMessageBoxIcon(icon), details, owner: (owner ?? Owner) as Form);
            return DialogResultEnum.DialogResult.None;
        }

        /// <summary>
        /// CriticalError and Error share the error icon. Warning and every other value not listed
        /// fall through to the warning icon.
        /// </summary>
        private static MessageBoxIcon ToMessageBoxIcon(MessageBoxIconEnum.MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIconEnum.MessageBoxIcon.CriticalError:
                case MessageBoxIconEnum.MessageBoxIcon.Error:
                    return MessageBoxIcon.Error;
                case MessageBoxIconEnum.MessageBoxIcon.Stop:
                    return MessageBoxIcon.Stop;
                case MessageBoxIconEnum.MessageBoxIcon.Information:
                    return MessageBoxIcon.Information;
                default:
                    return MessageBoxIcon.Warning;
            }
        }
    }
}
