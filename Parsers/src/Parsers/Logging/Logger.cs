/*
 * Writes parser log lines to one destination kept in static state: a daily file under a directory,
 * a caller's TextWriter, or a caller's Stream. An Init overload picks the destination and records
 * dialect, encoding and buffer size. A missing destination, or a file path that cannot be
 * prepared, turns logging off. Every entry goes through WriteSafe, which formats a line with
 * timestamp, level and dialect and swallows write failures, so logging never makes the caller
 * throw. Because the state is static, the last Init call applies to all callers.
 */
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Statements;
using System;
using System.IO;
using System.Text;

namespace Parsers.Logging;

#nullable enable

internal static class Logger
{
    private static int _bufferSize = default;
    private static Encoding? _encoding = null;
    private static string? _sqlDialect = null;

    private static string? _filePath = null;

    private static Stream? _stream = null;
    private static TextWriter? _textWriter = null;

    /// <summary>
    /// Selects the writer that WriteSafe uses; only FILE, STREAM and TEXT_WRITER produce output.
    /// </summary>
    public static LogTarget Target { get; private set; } = default;

    /// <summary>
    /// Turns logging off and drops the file path and text writer; the next Init sets a new
    /// destination.
    /// </summary>
    public static void Reset()
    {
        Target = LogTarget.DISABLE_LOGGING;
        _filePath = null;
        _textWriter = null;
    }

    /// <summary>
    /// The file name is parser_log_ plus the current day in yyyyMMdd form, so each day gets its own
    /// file in directoryPath and entries from the same day append to it. If building the path or
    /// creating the directory throws, logging is disabled, yet dialect, encoding and buffer size
    /// are still recorded.
    /// </summary>
    public static void Init(string directoryPath, SqlLanguage sqlDialect, Encoding? encoding = null, int bufferSize = 65536)
    {
        char directorySeparator = Path.DirectorySeparatorChar;

        if (string.IsNullOrEmpty(directoryPath))
        {
            Reset();
            return;
        }

        try
        {
            _filePath = $"{directoryPath}{directorySeparator}parser_log_{DateTime.Now:yyyyMMdd}.txt";

            string? dirPath = Path.GetDirectoryName(_filePath);

            if (!string.IsNullOrEmpty(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            Target = LogTarget.FILE;
        }
        catch
        {
            Target = LogTarget.DISABLE_LOGGING;
        }

        _sqlDialect = sqlDialect.ToString();
        _encoding = encoding ?? Encoding.UTF8;
        _bufferSize = bufferSize;
    }

    /// <summary>
    /// TextWriter.Null counts as no destination, so it disables logging rather than writing to a
    /// discard sink.
    /// </summary>
    public static void Init(TextWriter? consoleOut, SqlLanguage sqlDialect, Encoding? encoding = null, int bufferSize = 65536)
    {
        if (consoleOut is null || ReferenceEquals(consoleOut, TextWriter.Null))
        {
            Reset();
            return;
        }

        _textWriter = consoleOut;
        Target = LogTarget.TEXT_WRITER;

        _sqlDialect = sqlDialect.ToString();
        _encoding = encoding ?? Encoding.UTF8;
        _bufferSize = bufferSize;
    }

    /// <summary>
    /// Stream.Null disables logging like a null stream. The stream is only written here and never
    /// disposed, so the caller keeps ownership of it.
    /// </summary>
    public static void Init(Stream? stream, SqlLanguage sqlDialect, Encoding? encoding = null, int bufferSize = 65536)
    {
        if (stream is null || ReferenceEquals(stream, Stream.Null))
        {
            Reset();
            return;
        }

        _stream = stream;
        Target = LogTarget.STREAM;

        _sqlDialect = sqlDialect.ToString();
        _encoding = encoding ?? Encoding.UTF8;
        _bufferSize = bufferSize;
    }

    /// <summary>
    /// Info, Warn and Error do not check Target themselves; WriteSafe drops the entry when logging
    /// is disabled because its switch has no case for DISABLE_LOGGING.
    /// </summary>
    public static void Info(string message)
    {
        WriteSafe(LogLevel.INFO, message: message);
    }

    public static void Warn(string message)
    {
        WriteSafe(LogLevel.WARNING, message: message);
    }

    public static void Error(string message, Exception? exception = null)
    {
        WriteSafe(LogLevel.ERROR, message: message, exception: exception);
    }

    /// <summary>
    /// Target is checked before formatting, so a disabled logger skips building the message; an
    /// empty message is not written.
    /// </summary>
    public static void SyntaxError(Error.SyntaxError err)
    {
        if (Target is LogTarget.DISABLE_LOGGING)
        {
            return;
        }

        string message = GenerateAntlrSyntaxErrorMessage(err);
        if (string.IsNullOrEmpty(message))
        {
            return;
        }

        WriteSafe(LogLevel.PARSING_ERROR, message);
    }

    /// <summary>
    /// Called from the OutOfCallStackSpaceException constructor, where the position may be null;
    /// GenerateStackTraceErrorMessage accepts a null position.
    /// </summary>
    public static void CrossedMaxStackFrame(Position position)
    {
        if (Target is LogTarget.DISABLE_LOGGING)
        {
            return;
        }

        string message = GenerateStackTraceErrorMessage(position);
        WriteSafe(LogLevel.ERROR, message);
    }

    /// <summary>
    /// Any exception while formatting or writing is caught and dropped, so a broken destination
    /// loses entries without disturbing parsing.
    /// </summary>
    private static void WriteSafe(LogLevel level, string message, Exception? exception = null)
    {
        try
        {
            switch (Target)
            {
                case LogTarget.FILE:
                    WriteToFile(level, message: message, exception: exception);
                    break;

                case LogTarget.STREAM:
                    WriteToStream(level, message: message, exception: exception);
                    break;

                case LogTarget.TEXT_WRITER:
                    WriteToTextWriter(level, message: message, exception: exception);
                    break;
            }
        }
        catch
        {
            // best efforts
        }
    }

    /// <summary>
    /// Opens, appends to and closes the file for each entry, so each line is flushed once the call
    /// returns and no handle stays open between calls.
    /// </summary>
    private static void WriteToFile(LogLevel level, string message, Exception? exception)
    {
        string layoutMessage = GenerateLayoutMessage(level, message: message, exception: exception);

        using StreamWriter writer = new(_filePath!, append: true, encoding: _encoding!, bufferSize: _bufferSize);

        writer.WriteLine(layoutMessage);
    }

    private static void WriteToTextWriter(LogLevel level, string message, Exception? exception)
    {
        string layoutMessage = GenerateLayoutMessage(level, message: message, exception: exception);
        // Uses Write instead of WriteLine because the layout already ends with a line break.
        _textWriter!.Write(layoutMessage);
    }

    private static void WriteToStream(LogLevel level, string message, Exception? exception)
    {
        string layoutMessage = GenerateLayoutMessage(level, message: message, exception: exception);
        // Encodes the text and writes all of its bytes; it relies on _encoding, which the stream
        // Init sets.
        _stream!.Write(_encoding!.GetBytes(layoutMessage), 0, _encoding!.GetByteCount(layoutMessage));
    }

    /// <summary>
    /// Builds a line from the timestamp with milliseconds, the level in brackets, the dialect, the
    /// message and, if one is given, the exception's text, ending with a newline. Example: level
    /// WARNING and message m give "&lt;yyyy-MM-dd HH:mm:ss.fff&gt; [WARNING] DIALECT:
    /// &lt;dialect&gt; ; m".
    /// </summary>
    private static string GenerateLayoutMessage(LogLevel level, string message, Exception? exception)
    {
        StringBuilder sb = new(512);

        sb.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"))
        .Append(' ')
        .Append('[')
        .Append(level.ToString())
        .Append("] ")
        .Append("DIALECT: ")
        .Append(_sqlDialect)
        .Append(" ; ")
        .Append(message);

        if (exception is not null)
        {
            sb.Append(" Exception: ");
            sb.Append(exception);
        }

        return sb.AppendLine().ToString();
    }

    /// <summary>
    /// Puts each detail on its own line, indented by five tabs. If reading any part of err throws,
    /// for example because OffendingSymbol is null, a fixed generic message is returned instead.
    /// </summary>
    private static string GenerateAntlrSyntaxErrorMessage(Error.SyntaxError err)
    {
        StringBuilder sb = new(1024);

        try
        {
            string format = Environment.NewLine + '\t' + '\t' + '\t' + '\t' + '\t';

            sb.Append("Syntax Error occured!")
            .Append(format)
            .Append("Line: ")
            .Append(err.Line)
            .Append(" Column: ")
            .Append(err.OffendingSymbol.Column)
            .Append(format)
            .Append("Near token: ")
            .Append(err.OffendingSymbol.Text)
            .Append(format)
            .Append("MESSAGE: ")
            .Append(err.Message)
            .Append(format)
            .Append("Antlr data: ")
            .Append(err.OffendingSymbol);

            return sb.ToString();
        }
        catch
        {
            return "Parser encountered syntax error!";
        }
    }

    /// <summary>
    /// A null position leaves the line number blank.
    /// </summary>
    private static string GenerateStackTraceErrorMessage(Position? position)
    {
        return $"STACK OVERFLOW GUARD! Stack Trace counter reach maximum! Error occured near line: {position?.LineStart}";
    }
}
