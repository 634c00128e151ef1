/*
 * Carries the outcome of a connection attempt: an exception and message on failure, or the opened
 * connection object on success, plus flags that tell the caller how to present a failure.
 * IsSuccess is not stored but derived from Exception and FailedConnection, so the choice of
 * constructor decides the outcome.
 */
using System;

namespace Brivitro.Import.Models
{
    public class ConnectionResult
    {
        public ConnectionResult(Exception exception, string message)
        {
            Exception = exception;
            Message = message;
        }

        public ConnectionResult(Exception exception, string message, string details) : this (exception, message)
        {
            Details = details;
        }

        /// <summary>
        /// FailedConnection makes IsSuccess false even when exception is null.
        /// </summary>
        public ConnectionResult(Exception exception, string message, bool failedConnection) : this(exception, message)
        {
            FailedConnection = failedConnection;
        }

        public ConnectionResult(Exception exception, string message, object connection)
        {
            Exception = exception;
            Message = message;
            Connection = connection;
        }

        /// <summary>
        /// Success form: no exception and no message.
        /// </summary>
        /// <summary>
        /// A failed connection whose message the caller shows in a form (showMessageInAForm) or
        /// that lets the caller offer an interactive sign-in (canShowLoginTab).
        /// </summary>
        public ConnectionResult(Exception exception = null, string message = null, bool showMessageInAForm = false, bool canShowLoginTab = false)
            : this(exception, message, true)
        {
            // The chained call passes true, so every object built by this constructor has
            // FailedConnection set and IsSuccess false, even one built with no arguments.
            ShowMessageInAForm = showMessageInAForm;
            CanShowLoginTab = canShowLoginTab;
        }

        /// <summary>
        /// Exception is null and FailedConnection stays false, so IsSuccess is true.
        /// </summary>
        public ConnectionResult(object connection)
        {
            Exception = null;
            Message = null;
            Connection = connection;
        }

        public Exception Exception { get; set; }

        public bool FailedConnection { get; set; }

        /// <summary>
        /// IsWarning plays no part, so a result marked as a warning still counts as a success.
        /// </summary>
        public bool IsSuccess { get
            {
                return Exception == null && FailedConnection == false;
            } }

        public bool IsWarning { get; set; }

        public bool ShowMessageInAForm { get; set; }

        public bool CanShowLoginTab { get; set; }

        public string Message { get; set; }

        public string NewConnectionString { get; set; }

        public string MessageSimple { get; set; }
        
        public string Details { get; set; } 

        public object Connection { get; set; }
    }
}
