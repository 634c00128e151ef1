/*
 * Wraps a typed result with a message. The first two constructors set Message to an empty string,
 * and the third stores whatever message it is given.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Base.Commands.Results
{
    public class ValueResult<T>
    {
        public T Result { get; set; }
        public string Message { get; set; }

        public ValueResult()
        {
            Result = default(T);
            Message = string.Empty;
        }
        public ValueResult(T result)
        {
            Result = result;
            Message = string.Empty;
        }

        public ValueResult(T result, string message)
        {
            Result = result;
            Message = message;
        }

        /// <summary>
        /// Copies Result and Message out through ref parameters, so a caller can fill existing
        /// locals in one call.
        /// </summary>
        public void PutExecutionInfo(ref T result, ref string message)
        {
            result = Result;
            message = Message;
        }
    }
}
