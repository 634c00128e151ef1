using Brivitro.App.Tools.GeneralHandling;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Interfaces.Tracking;
using System;
using System.Windows.Forms;

namespace Brivitro.App.Tools.Exceptions
{
    /// <summary>
    /// Handles exceptions caught anywhere in the program: builds the message shown to the user and
    /// handles it in the way GeneralHandlingSupport.OverrideHandlingMethod sets (a message box by
    /// default). Every overload returns the handling result.
    /// </summary>
    public static class GeneralExceptionHandling
    {
        private const string DefaultCaption = "Error";
        private const string RepositoryCaption = "Repository error";

        public static HandlingResult Handle(Exception ex, object owner)
        {
            return Handle(ex, null, null, null, owner);
        }

        /// <summary>
        /// With setDefaultHandlingSettings the exception is handled in the program's current way
        /// (GeneralHandlingSupport.OverrideHandlingMethod, or a message box); without it the result
        /// is only prepared and logged, for the caller to store.
        /// </summary>
        public static HandlingResult Handle(Exception ex, string prefixMessage = null, object owner = null, bool setDefaultHandlingSettings = true)
        {
            var handlingMethod = setDefaultHandlingSettings
                ? HandlingMethodEnumeration.HandlingMethod.ShowMessageBox
                : HandlingMethodEnumeration.HandlingMethod.PrepareHandlingDesktop;
            return Process(CreateResult(ex, prefixMessage, null), handlingMethod, owner);
        }

        public static HandlingResult Handle(Exception ex, string prefixMessage, string caption, object owner = null)
        {
            return Handle(ex, prefixMessage, caption, null, owner);
        }

        public static HandlingResult Handle(Exception ex, string prefixMessage, object owner, IImportProgressManager progressManager)
        {
            return Handle(ex, prefixMessage, null, progressManager, owner);
        }

        /// <summary>
        /// Records the message as an error on the progress manager, when given, before handling it.
        /// </summary>
        public static HandlingResult Handle(Exception ex, string prefixMessage, string caption, IImportProgressManager progressManager, object owner = null)
        {
            var handlingResult = CreateResult(ex, prefixMessage, caption);
            progressManager?.SetError(handlingResult.Message);
            return Process(handlingResult, HandlingMethodEnumeration.HandlingMethod.ShowMessageBox, owner);
        }

        /// <summary>
        /// Handles the exception in the given way; isRepositoryConnection marks an exception of the
        /// repository connection, which gets its own caption.
        /// </summary>
        public static HandlingResult Handle(Exception ex, HandlingMethodEnumeration.HandlingMethod handlingMethod, bool isRepositoryConnection = true, object owner = null)
        {
            return Process(CreateResult(ex, null, isRepositoryConnection ? RepositoryCaption : DefaultCaption), handlingMethod, owner);
        }

        private static HandlingResult CreateResult(Exception ex, string prefixMessage, string caption)
        {
            var exceptionMessage = ex?.Message ?? string.Empty;
            var message = string.IsNullOrEmpty(prefixMessage)
                ? exceptionMessage
                : prefixMessage + Environment.NewLine + exceptionMessage;
            return new HandlingResult(ex, caption ?? DefaultCaption, message, ex?.ToString())
            {
                MessageSimple = exceptionMessage
            };
        }

        private static HandlingResult Process(HandlingResult handlingResult, HandlingMethodEnumeration.HandlingMethod handlingMethod, object owner)
        {
            var overrideHandlingMethod = GeneralHandlingSupport.OverrideHandlingMethod;
            if (handlingMethod == HandlingMethodEnumeration.HandlingMethod.ShowMessageBox && overrideHandlingMethod.HasValue)
            {
                handlingMethod = overrideHandlingMethod.Value;
            }
            // The exception is already caught: where message boxes become exceptions (runs without
            // a user) it is logged and returned to the caller instead of being thrown again.
            if (handlingMethod == HandlingMethodEnumeration.HandlingMethod.ShowErrorMessageBoxException)
            {
                handlingMethod = HandlingMethodEnumeration.HandlingMethod.PrepareHandlingDesktop;
            }

            handlingResult.Process(handlingMethod, MessageBoxButtons.OK, MessageBoxIcon.Error, owner: ResolveOwner(owner));

            if (handlingMethod == HandlingMethodEnumeration.HandlingMethod.SHOW_SUMMARY)
            {
                GeneralHandlingSupport.StoreResult(handlingResult);
            }
            return handlingResult;
        }

        private static Form ResolveOwner(object owner)
        {
            if (owner is Form form)
            {
                return form;
            }
            return (owner as Control)?.FindForm();
        }
    }
}
