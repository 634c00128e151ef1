/*
 * Inspects an exception together with its chain of inner exceptions. GetInnerExceptions walks the
 * chain lazily, and the other methods build on it: one joins all messages, and two classify the
 * failure as cancellation or timeout by testing the outer exception first and then every exception
 * in the chain.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Brivitro.Helpers.Extensions
{
    public static class ExceptionExtensions
    {
		/// <summary>
		/// Returns all inner exceptions, including the one we called this on.
		/// </summary>
		/// <param name="ex"></param>
		/// <returns></returns>
		public static IEnumerable<Exception> GetInnerExceptions(this Exception ex)
        {
            // Because the method is an iterator, this check runs only when enumeration starts, not
            // at the call.
            if (ex == null)
            {
                throw new ArgumentNullException(nameof(ex));
            }

            Exception innerException = ex;

            // The do-while yields the starting exception before following InnerException, and
            // stops at the first null.
            do
            {
                yield return innerException;
                innerException = innerException.InnerException;

            }
            while (innerException != null);
        }

        public static bool IsOperationCanceled(this Exception ex)
        {
            if (ex is OperationCanceledException)
                return true;

            // With a null ex this gives null, and each check below compares null with true, so the
            // result is false.
            var innerExceptions = ex?.GetInnerExceptions();

            if (innerExceptions?.OfType<OperationCanceledException>()?.Any() == true)
                return true;

            // Any exception in the chain whose message contains this exact text also counts as a
            // cancellation.
            if (innerExceptions?.Any(x => x.Message?.Contains("Operation cancelled by user.") == true) == true)
                return true;

            return false;
        }

        public static bool IsTimeout(this Exception ex)
        {
            if (ex is TimeoutException)
                return true;

            // In SqlClient, error number -2 is the client-side timeout.
            if (ex is SqlException sqlEx && sqlEx.Number == -2)
                return true;

            var innerExceptions = ex?.GetInnerExceptions();

            if (innerExceptions?.OfType<TimeoutException>()?.Any() == true)
                return true;

            if (innerExceptions?.OfType<SqlException>()?.Any(x => x.Number == -2) == true)
                return true;

            return false;
        }

        public static string GetInnerExceptionsMessages(this Exception ex)
        {
            IEnumerable<Exception> exceptions = ex.GetInnerExceptions();

            if (exceptions == null)
                return null;

            StringBuilder exceptionMessage = new StringBuilder();

            foreach (Exception exception in exceptions)
            {
                // AppendLine already ends each message, so this extra one leaves a blank line
                // between messages: A then B gives 'A', empty line, 'B', with a trailing newline.
                if (exceptionMessage.Length > 0)
                    exceptionMessage.AppendLine();

                exceptionMessage.AppendLine(exception.Message);
            }

            return exceptionMessage.ToString();
        }
    }
}
