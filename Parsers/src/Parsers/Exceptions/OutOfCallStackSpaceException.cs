/*
 * Exception for crossing the call-stack guard; constructing it also writes a log entry with the
 * given position.
 */
using Parsers.Domain;
using Parsers.Logging;
using System;

namespace Parsers.Exceptions;

public class OutOfCallStackSpaceException : Exception
{
    public OutOfCallStackSpaceException(string message, Position position) : base(message)
    {
        Logger.CrossedMaxStackFrame(position: position);
    }
}
