/*
 * Declares the application's exception-handler contract on top of the import's handler interface.
 * Handle overloads take an exception with optional extra info, a chosen HandlingMethod, or a
 * prefix message, caption and progress manager; only the last two return an IHandlingResult. Two
 * ShowMessageBox overloads return the user's dialog result, and one of them also takes a progress
 * manager. Every member accepts an optional owner object.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Shared.Enums.DailogEnums;
using Brivitro.Shared.Tools.Exceptions;
using System;

namespace Brivitro.App.Core.Tools.Exceptions
{
    /// <summary>
    /// Extends the import's exception handler, so one handler serves both the application and the import.
    /// </summary>
    public interface IExceptionHandler : Brivitro.Import.Interfaces.Exceptions.IExceptionHandler
    {
        void Handle(Exception ex, object owner = null);
        void Handle(Exception ex, string info, object owner = null);
        /// <summary>
        /// isRepositoryConnection defaults to true when a caller leaves it out.
        /// </summary>
        IHandlingResult Handle(Exception ex, HandlingMethodEnumeration.HandlingMethod handlingMethod, bool isRepositoryConnection = true, object owner = null);
        IHandlingResult Handle(Exception ex, string prefixMessage, string caption, IImportProgressManager progressManager, object owner = null);

        DialogResultEnum.DialogResult ShowMessageBox(IImportProgressManager progressManager, string message, string title, MessageBoxButtonsEnum.MessageBoxButtons buttons,
                 MessageBoxIconEnum.MessageBoxIcon icon, string details = null, object owner = null);

        /// <summary>
        /// This overload takes no progress manager, and numberOfSelectedButton defaults to 1.
        /// </summary>
        DialogResultEnum.DialogResult ShowMessageBox(string message, string title, MessageBoxButtonsEnum.MessageBoxButtons buttons,
                    MessageBoxIconEnum.MessageBoxIcon icon, string details = null, int numberOfSelectedButton = 1, object owner = null);
    }
}
