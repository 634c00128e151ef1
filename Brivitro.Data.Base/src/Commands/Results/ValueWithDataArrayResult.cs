/*
 * Wraps a typed result with a data array and a message. Constructors without data set Data to an
 * empty array, and those without a message set Message to an empty string. Data is therefore
 * non-null unless null is passed in explicitly.
 */
using System;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Base.Commands.Results
{
    public class ValueWithDataArrayResult<ResultType, DataType>
    {
        public ResultType Result { get; set; }
        public DataType[] Data { get; set; }
        public string Message { get; set; }

        public ValueWithDataArrayResult()
        {
            Result = default(ResultType);
            // Array.Empty gives a shared zero-length array, so Data can be enumerated without a
            // null check.
            Data = Array.Empty<DataType>();
            Message = string.Empty;
        }
        public ValueWithDataArrayResult(ResultType result)
        {
            Result = result;
            Data = Array.Empty<DataType>();
            Message = string.Empty;
        }

        /// <summary>
        /// With params, passing no items gives an empty array. Passing an existing array stores
        /// that same array, not a copy, so later changes to it show through Data.
        /// </summary>
        public ValueWithDataArrayResult(ResultType result, params DataType[] data)
        {
            Result = result;
            Data = data;
            Message = string.Empty;
        }

        public ValueWithDataArrayResult(ResultType result, string message)
        {
            Result = result;
            Data = Array.Empty<DataType>();
            Message = message;
        }
        public ValueWithDataArrayResult(ResultType result, string message, params DataType[] data)
        {
            Result = result;
            Data = data;
            Message = message;
        }

        /// <summary>
        /// Copies Result and Message out through ref parameters. Data is not returned this way.
        /// </summary>
        public void PutExecutionInfo(ref ResultType result, ref string message)
        {
            result = Result;
            message = Message;
        }
    }
}
