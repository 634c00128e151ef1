using System;

namespace Brivitro.Import.Interfaces.Exceptions
{
    /// <summary>
    /// Determines how should be handled error occurred, inside try-catch clause
    /// </summary>
    public class HandlingMethodEnumeration
    {
        /// <summary>
        /// Each member states whether a caught exception is swallowed, stored, shown, logged or
        /// rethrown. The variants ending in ThrowIfOtherException handle only SQL exceptions in
        /// that way and rethrow all others.
        /// </summary>
        public enum HandlingMethod
        {
            /// <summary>
            /// Default.
            /// During the error, nothing is done. No catch.
            /// </summary>
            NoAction,

            /// <summary>
            /// During the error, nothing is done. Catch is only storing exception.
            /// </summary>
            NoActionStoreExceptions,

            /// <summary>
            /// During the error, nothing is done. Catch is only storing exception if there is SQL Exception. Other exceptions will be thrown.
            /// </summary>
            NoActionAndThrowIfOtherException,

            /// <summary>
            /// Display message box with error
            /// </summary>
            ShowMessageBox,

            /// <summary>
            /// Display message box with error, if exception is caught and of SQL type; if it is of other type than throw
            /// </summary>
            ShowMessageBoxAndThrowIfOtherException,

            /// <summary>
            /// Throw the exception, no matter what.
            /// </summary>
            ThrowAlways,

            /// <summary>
            /// Log in the application's error log.
            /// </summary>
            LogInErrorLog,

            /// <summary>
            /// Show no dialog; the result is stored and shown later in a summary.
            /// </summary>
            SHOW_SUMMARY,

            /// <summary>
            /// Log in the application's error log and display message box with error.
            /// </summary>
            All,

            /// <summary>
            /// Prepare the result (title, message, details) and log it without showing it, so the desktop can show it later.
            /// </summary>
            PrepareHandlingDesktop,

            /// <summary>
            /// For runs without a user (command line): an error message box is turned into an exception, other messages are logged.
            /// </summary>
            ShowErrorMessageBoxException,
        }
    }
}
