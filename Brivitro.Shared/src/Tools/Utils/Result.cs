/*
 * Collects messages from an operation and works out success from them: the result fails only while
 * some message has level Error or Critical. The static factories build results with or without
 * data and with or without a first message. The From overloads hand an existing message list on to
 * a new result, so a message added through either result appears in both.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Tools.Utils
{
    /// <summary>
    /// Outcome of an operation with the messages it produced. It is a failure as soon as one message
    /// has the level Error or Critical.
    /// </summary>
    public class Result
    {
        public List<ResultError> Errors { get; protected set; } = new List<ResultError>();

        /// <summary>
        /// A result with no messages succeeds. Messages at any other level are kept but do not make
        /// it fail.
        /// </summary>
        public bool IsSuccess => !Errors.Any(error => error.ErrorLevel == ErrorLevel.Error || error.ErrorLevel == ErrorLevel.Critical);

        public bool IsFailure => !IsSuccess;

        /// <summary>
        /// Returns a new result with no messages, the same as Empty.
        /// </summary>
        public static Result Success()
        {
            return new Result();
        }

        public static Result<T> Success<T>(T data)
        {
            return new Result<T> { Data = data };
        }

        public static Result Empty()
        {
            return new Result();
        }

        public static Result<T> Empty<T>()
        {
            return new Result<T>();
        }

        /// <summary>
        /// If errorLevel is neither Error nor Critical, the returned result still counts as a
        /// success.
        /// </summary>
        public static Result Error(string additionalMessage, ErrorLevel errorLevel = ErrorLevel.Error)
        {
            var result = new Result();
            result.AddError(null, additionalMessage, errorLevel);
            return result;
        }

        /// <summary>
        /// A call with two strings always binds to this overload, because a string cannot convert
        /// to ErrorLevel. The first string then becomes the property name.
        /// </summary>
        public static Result Error(string propertyName, string message, ErrorLevel errorLevel = ErrorLevel.Error)
        {
            var result = new Result();
            result.AddError(propertyName, message, errorLevel);
            return result;
        }

        public static Result<T> Error<T>(string additionalMessage, ErrorLevel errorLevel = ErrorLevel.Error)
        {
            var result = new Result<T>();
            result.AddError(null, additionalMessage, errorLevel);
            return result;
        }

        public static Result<T> Error<T>(string propertyName, string message, ErrorLevel errorLevel = ErrorLevel.Error)
        {
            var result = new Result<T>();
            result.AddError(propertyName, message, errorLevel);
            return result;
        }

        /// <summary>
        /// A failed result that still carries the data it was computed for.
        /// </summary>
        public static Result<T> ErrorWithData<T>(T data, string message, ErrorLevel errorLevel = ErrorLevel.Error)
        {
            var result = new Result<T> { Data = data };
            result.AddError(null, message, errorLevel);
            return result;
        }

        /// <summary>
        /// Carries the messages of another result over to a result with data; the list is shared.
        /// </summary>
        public static Result<T> From<T>(Result result, T data)
        {
            // Errors is the same list object as result.Errors. Adding a message to the new result
            // therefore also changes the success of the old one.
            return new Result<T> { Data = data, Errors = result.Errors };
        }

        public static Result From(Result result)
        {
            return new Result { Errors = result.Errors };
        }

        public void AddError(string message, ErrorLevel errorLevel = ErrorLevel.Error)
        {
            AddError(null, message, errorLevel);
        }

        /// <summary>
        /// Appends the message without checking for duplicates or null values. The same message
        /// added twice is stored twice.
        /// </summary>
        public void AddError(string propertyName, string message, ErrorLevel errorLevel = ErrorLevel.Error)
        {
            Errors.Add(new ResultError
            {
                PropertyName = propertyName,
                Message = message,
                ErrorLevel = errorLevel
            });
        }
    }
}
