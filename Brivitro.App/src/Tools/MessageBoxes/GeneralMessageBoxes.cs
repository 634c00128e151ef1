/*
 * Shows messages and routes them through the shared handling pipeline. Every static Show overload
 * ends in the core Show, which hides the progress wait form and any visible main wait form. A
 * HandlingResult then processes the message with the global override method or a plain message
 * box, and the wait forms are brought back afterwards. The result is stored when summaries are
 * being collected. GeneralMessageBoxesService adapts this to IBaseView owners by resolving them to
 * forms, and GeneralMessageBoxProvider binds each message to one fixed owner form.
 */
using Brivitro.App.Classes;
using Brivitro.App.Common;
using Brivitro.App.Forms;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.CustomControls;
using Brivitro.CustomMessageBox;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Model.Tools;
using System;
using System.Windows.Forms;

namespace Brivitro.App.Tools.MessageBoxes
{
    public static class GeneralMessageBoxesHandling
    {
        /// <summary>
        /// Pairs the HandlingResult that processed a message with the dialog result its Process
        /// call returned.
        /// </summary>
        public class HandlingDialogResult
        {
            public HandlingDialogResult(HandlingResult handlingResult, DialogResult? dialogResult)
            {
                HandlingResult = handlingResult;
                DialogResult = dialogResult;
            }

            public HandlingResult HandlingResult { get; set; }
            public DialogResult? DialogResult { get; set; }
        }

        /// <summary>
        /// Records the message as the progress manager's error before showing it. A null manager
        /// just shows the message.
        /// </summary>
        public static HandlingDialogResult Show(IImportProgressManager progressManager, string message, string title, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon, string details = null, int numberOfSelectedButton = 1, Form owner = null, string messageSimple = null, MessageBoxParameters parameters = null)
        {
            if (progressManager != null)
            {
                progressManager.SetError(message);
            }
            return Show(message, title, messageBoxButtons, messageBoxIcon, details, numberOfSelectedButton, owner: owner, messageSimple: messageSimple, parameters: parameters);
        }

        public static HandlingDialogResult Show(string message, string title, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon, string details = null, int numberOfSelectedButton = 1, Form owner = null, string messageSimple = null, MessageBoxParameters parameters = null)
        {
            ProgressWaitFormInvoker.HideProgressWaitForm();
            // The main wait form's state is read before hiding it, so only a form that was visible
            // gets shown again below.
            var isWaitFormVisible = BrivitroDesktop.MainControl?.GetWaitFormVisibility();
            if (isWaitFormVisible == true)
            {
                BrivitroDesktop.MainControl?.SetWaitFormVisibility(false);
            }
            var handlingResult = new HandlingResult(title, message, details) { MessageSimple = messageSimple };
            // When GeneralHandlingSupport.OverrideHandlingMethod is null, the message goes to a
            // message box. Otherwise the override handles every message, and
            // StoreHandlingResultIfNeeded checks that same override.
            var dialogResult = handlingResult.Process(GeneralHandlingSupport.OverrideHandlingMethod ?? HandlingMethodEnumeration.HandlingMethod.ShowMessageBox, messageBoxButtons, messageBoxIcon, numberOfSelectedButton, updateUI: null, owner, parameters: parameters);

            StoreHandlingResultIfNeeded(handlingResult);

            ProgressWaitFormInvoker.RestoreProgressWaitForm();
            // Re-shows the main wait form only if it was visible before the dialog.
            if (isWaitFormVisible == true)
            {
                BrivitroDesktop.MainControl?.SetWaitFormVisibility(true);
            }
            return new HandlingDialogResult(handlingResult, dialogResult);
        }

        /// <summary>
        /// A message with an icon, and an OK button unless other buttons are given.
        /// </summary>
        public static HandlingDialogResult Show(string message, string title, MessageBoxIcon icon, Form owner = null, MessageBoxButtons messageBoxButtons = MessageBoxButtons.OK)
        {
            return Show(message, title, messageBoxButtons, icon, details: null, owner: owner);
        }

        /// <summary>
        /// The result is kept through GeneralHandlingSupport.StoreResult only under the
        /// SHOW_SUMMARY override. With any other method, nothing is stored.
        /// </summary>
        private static void StoreHandlingResultIfNeeded(HandlingResult handlingResult)
        {
            if (GeneralHandlingSupport.OverrideHandlingMethod == HandlingMethodEnumeration.HandlingMethod.SHOW_SUMMARY)
            {
                GeneralHandlingSupport.StoreResult(handlingResult);
            }
        }
    }

    public class GeneralMessageBoxesService : IGeneralMessageBoxesService
    {
        IBaseView savedOwner;

        public void SetOwner(IBaseView owner)
        {
            savedOwner = owner;
        }

        /// <summary>
        /// Resolves an IBaseView owner into a concrete Form for use in message boxes.
        /// </summary>
        Form ResolveOwner(IBaseView owner)
        {
            // Any other owner, null included, reaches the ArgumentException below. A control that
            // is not on a form yields null from FindForm.
            if (owner is Form form)
            {
                return form;
            }
            if (owner is Control control)
            {
                return control.FindForm();
            }

            throw new ArgumentException("Incorrect owner passed to GeneralMessageBoxesService");
        }

        public GeneralMessageBoxesHandling.HandlingDialogResult ShowInfo(string message, string title, IBaseView owner)
        {
            return GeneralMessageBoxesHandling.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information, owner: ResolveOwner(owner));
        }

        public GeneralMessageBoxesHandling.HandlingDialogResult ShowError(string message, string title, IBaseView owner)
        {
            return GeneralMessageBoxesHandling.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error, owner: ResolveOwner(owner));
        }

        public GeneralMessageBoxesHandling.HandlingDialogResult ShowWarning(string message, string title, IBaseView owner)
        {
            return GeneralMessageBoxesHandling.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning, owner: ResolveOwner(owner));
        }

        public GeneralMessageBoxesHandling.HandlingDialogResult ShowQuestion(string message, string title, MessageBoxButtons messageBoxButtons, IBaseView owner)
        {
            // Question boxes pass 2 as the selected-button number, while the other kinds use the
            // default of 1.
            return GeneralMessageBoxesHandling.Show(message, title, messageBoxButtons, MessageBoxIcon.Question, numberOfSelectedButton: 2, owner: ResolveOwner(owner));
        }

        /// <summary>
        /// Passing no owner handles the exception without an owner form.
        /// </summary>
        public HandlingResult Handle(Exception exception, string prefixMessage = null, IBaseView owner = null)
        {
            // The null check lets callers leave out the owner, which ResolveOwner by itself would
            // reject.
            return GeneralExceptionHandling.Handle(exception, prefixMessage, owner: owner == null ? null : ResolveOwner(owner));
        }

        public GeneralMessageBoxesHandling.HandlingDialogResult ShowCustom(string message, string title, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon, string details = null, int numberOfSelectedButton = 1, IBaseView owner = null, string messageSimple = null, MessageBoxParameters parameters = null)
        {
            return GeneralMessageBoxesHandling.Show(message, title, messageBoxButtons, messageBoxIcon, details, numberOfSelectedButton, ResolveOwner(owner), messageSimple, parameters);
        }
    }

    /// <summary>
    /// Binds error, warning and exception messages to the single form given at construction.
    /// </summary>
    public class GeneralMessageBoxProvider : IMessageBoxProvider
    {
        private readonly System.Windows.Forms.Form owner;

        public GeneralMessageBoxProvider(System.Windows.Forms.Form owner)
        {
            // A null owner throws ArgumentNullException, so every message this provider shows has
            // a parent form.
            ArgumentNullException.ThrowIfNull(owner, nameof(owner));
            this.owner = owner;
        }

        public void ShowError(string message)
        {
            // Uses the fixed title "Error"; the two-argument overload lets the caller choose the
            // title.
            GeneralMessageBoxesHandling.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);
        }

        public void ShowError(string message, string title)
        {
            GeneralMessageBoxesHandling.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);
        }

        public void ShowException(System.Exception ex, string message)
        {
            // The message goes to exception handling as the prefix for the exception.
            GeneralExceptionHandling.Handle(ex, message, owner);
        }

        public void ShowWarning(string message)
        {
            GeneralMessageBoxesHandling.Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, owner: owner);
        }
    }
}
