/*
 * Guards recursive code against stack overflow. It counts the frames of the current call stack and
 * throws OutOfCallStackSpaceException once the count exceeds a fixed cap.
 */
using Antlr4.Runtime;
using Parsers.Exceptions;
using Parsers.Extensions;
using System.Diagnostics;

namespace Parsers.Helpers;

#nullable enable

public static class CallStackHelper
{
    private static readonly uint STACK_FRAME_CAP = 300;

    public static void ThrowIfAboveCallStackCap() => ThrowIfAboveCallStackCap(null);

    /// <summary>
    /// Each call captures a full StackTrace. A null context, as in the parameterless overload,
    /// leaves the position out of the message and passes a null position to the logger.
    /// </summary>
    public static void ThrowIfAboveCallStackCap(this ParserRuleContext? context)
    {
        StackTrace stackTrace = new();

        if (stackTrace.FrameCount <= STACK_FRAME_CAP)
        {
            return;
        }

        throw new OutOfCallStackSpaceException(
            message: $"Object crossed stack overflow guard threshold. Position: {context?.GetPosition()}", position: context?.GetPosition()!
        );
    }
}
