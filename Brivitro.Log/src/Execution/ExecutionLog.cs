using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.Log.Execution
{
    /// <summary>
    /// Static logger that writes semicolon-separated diagnostic lines to one file and keeps the
    /// last five SQL file names seen; all state is shared across the process.
    /// </summary>
    public static class ExecutionLog
    {
        #region Log configuration
        private const bool ENABLE_EXECUTION_LOGGING = true;
        #endregion

        #region Log internals and flags

        public static bool HasLogArgument { get; set; } = false;

        // If true, the log is written to *.log file
        public static bool IsLogEnabled { get; set; }
        
        // Here the whole log is written, if null nothing is written to log
        public static string ExecutionFileLogPath { get; set; }
        
        // Last time the log was saved to the file, used to put a blank line when more than 1 second passed since the previous entry
        public static DateTime LastLogTime { get; set; } = DateTime.Now;

        // Stores information about exceptions encountered during the logging activation
        public static bool StoreLogExceptions { get; set; } = true;
        #endregion

        #region Execution log exceptions
        // Stores exceptions during log initialization
        static readonly List<Exception> logExceptions = new List<Exception>();
        /// <summary>
        /// Joins every stored initialization or write exception, separated by a blank line; empty
        /// string when none were stored.
        /// </summary>
        public static string LogExceptionsString => string.Join(Environment.NewLine + Environment.NewLine, logExceptions.Select(x => x.ToString()));
        #endregion

        /// <summary>
        /// Holds at most five names; commands without a file header enqueue an empty string, so
        /// empty entries take slots too.
        /// </summary>
        public static FixedSizedQueue<string> LastExecutedSqlFiles { get; private set; } = new FixedSizedQueue<string>(5);

        /// <summary>
        /// Command text must start with exactly this prefix for the file name to be picked up; the
        /// name runs to the end of the first line.
        /// </summary>
        public const string FILE_NAME_PREFIX = "-- Filename: ";

        #region Buffer
        private static bool useBuffer = false;
        /// <summary>
        /// Buffered lines are flushed once the count reaches this value; the buffer is created with
        /// 15000 slots of capacity.
        /// </summary>
        private static readonly int bufferSize = 10000;
        #endregion

        #region Static methods
        /// <summary>
        /// Initialize the log at the given path.
        /// </summary>
        /// <returns>True is initialized log</returns>
        public static bool InitializeLog(string logPath)
        {
            // Enabled before the checks so the first entry below can be written; every failing
            // path sets it back to false.
            IsLogEnabled = true;
            ExecutionFileLogPath = logPath;
            if (ExecutionFileLogPath == null || ExecutionFileLogPath == string.Empty)
            {
                if (StoreLogExceptions)
                    logExceptions.Add(new ArgumentException("The application log path is not provided for /lp parameter."));
                IsLogEnabled = false;
                return false;
            }

            // Even with a valid path, the environment-based switch turns the log off and records
            // the reason.
            if (ExecutionLoggerHelper.IsExecutionLoggerDisabled())
            {
                if (StoreLogExceptions)
                    logExceptions.Add(new ArgumentException("The application log is disabled by the system environment variable."));
                IsLogEnabled = false;
                return false;
            }

            // This first entry is written straight to the file because buffering is still off, so
            // it proves the path is writable before buffering starts.
            if (WriteExecutionLog(new Stopwatch(), "BRIVITRO.APP LOG", null, null, 2, 1, "Application log initialized"))
            {
                Console.WriteLine("Application log initialized: " + ExecutionFileLogPath);
                // From here on entries sit in memory until the count reaches bufferSize or
                // FlushBuffer is called, so a caller must flush before exit or the tail is lost.
                useBuffer = true;
                buffer = new List<string>((int)(bufferSize * 1.5));

                return true;
            }
            Console.WriteLine("Error occurred while writing application log to: " + ExecutionFileLogPath);
            IsLogEnabled = false;
            return false;

        }

        public static bool InitializeLog()
        {
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            if (!string.IsNullOrEmpty(documentsPath))
            {
                // The file name starts with the local start time to the second, for example
                // "[2024-03-05 141502] BrivitroExecution.log", so two starts in the same second
                // share a file.
                if (InitializeLog(Path.Combine(documentsPath, $"{DateTime.Now:[yyyy-MM-dd HHmmss]} BrivitroExecution.log")))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Start measuring time for execution logging.
        /// </summary>
        /// <returns>Stopwatch or null if log not enabled</returns>
        public static Stopwatch StartStopwatch()
        {
            // Returns null when logging is off; the write methods accept a null stopwatch and
            // leave the time columns empty.
            if (IsLogEnabled)
            {
                Stopwatch stopwatch = new();
                stopwatch.Start();
                return stopwatch;
            }
            return null;
        }
        public static bool FlushBuffer()
        {
            if (IsLogEnabled && useBuffer)
            {
                try
                {
                    // The buffer is cleared only after a successful append, so a failed write
                    // keeps the lines for the next attempt.
                    File.AppendAllLines(ExecutionFileLogPath, buffer.ToArray());
                    buffer.Clear();
                    return true;
                }
                catch (Exception)
                {
                    // After failed writes the buffer is kept until it passes 100000 lines and then
                    // dropped, which caps memory at the cost of losing those entries.
                    if (buffer.Count > (bufferSize * 10))
                    {
                        buffer.Clear();
                    }
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Write execution log entry containing header and parameters into specified file.
        /// </summary>
        /// <param name="stopwatch">Optionally provide the stopwatch to log the execution time or provide null to make log faster (without the time measurement). Null is recommended for log flags</param>
        /// <param name="header">Main log line, for example BRIVITRO.APP.STARTUP or...</param>
        /// <param name="methodName">Optionally the name of the method</param>
        /// <param name="initialConnectionState">Provide the initial connection state if the log method uses DbConnection</param>
        /// <param name="finalConnectionState"></param>
        /// <param name="skipCallerFrames"></param>
        /// <param name="additionalData">Optional additional log data</param>
        /// <returns>True if log was written</returns>
        public static bool WriteExecutionLog(Stopwatch stopwatch, string header, string methodName, ConnectionState? initialConnectionState = null, ConnectionState? finalConnectionState = null, int skipCallerFrames = 2, params string[] additionalData)
        {
            if (IsLogEnabled)
            {
                // Get caller method which is executing this method, skip 2 stack frames because first will be actually a stack frame of this method,
                // the second one will be the overload which calls this one
                MethodBase methodBase = null;
                // Walks from the requested frame toward frame 0 until a method is found, so a skip
                // count deeper than the stack still yields some caller.
                for (int i = 0; methodBase == null && (skipCallerFrames - i) >= 0; i++)
                {
                    methodBase = new StackFrame(skipCallerFrames - i).GetMethod();
                }

                // If previous record was more than 1 second ago, only then put a blank line in the log
                TimeSpan timespan = DateTime.Now - LastLogTime;
                // A gap of more than one second since the previous entry inserts an empty line,
                // grouping bursts of entries visually.
                bool putBlankLine = timespan.TotalSeconds > 1;
                LastLogTime = DateTime.Now;

                // Column order is time, header, caller, method name, elapsed as text, elapsed in
                // seconds, initial state, final state, then extra data; absent values leave empty
                // columns so positions stay fixed.
                string log = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss};{header};{methodBase?.ReflectedType.FullName}.{methodBase?.Name};{methodName};{stopwatch?.Elapsed:hh\\:mm\\:ss\\.fffffff};{stopwatch?.Elapsed.TotalSeconds:0.0000000};"
                    + $"{(initialConnectionState.HasValue ? $"{initialConnectionState};" : ";")}"
                    + $"{(finalConnectionState.HasValue ? $"{finalConnectionState};" : ";")}"
                    + $"{string.Join(";", additionalData?.Select(x => x?.Replace(Environment.NewLine, " ")))}";

                if (IsLogEnabled && ExecutionFileLogPath != null && ExecutionFileLogPath != string.Empty)
                {
                    try
                    {
                        // Write the entry, and if required a blank line before it
                        if (useBuffer)
                        {
                            if (putBlankLine)
                                PutInBuffer(string.Empty);
                            PutInBuffer(log ?? "");
                        }
                        else
                        {
                            if (putBlankLine)
                                File.AppendAllText(ExecutionFileLogPath, Environment.NewLine);
                            File.AppendAllText(ExecutionFileLogPath, log + Environment.NewLine);
                        }
                        return true;
                    }
                    catch (Exception exception)
                    {
                        // Write failures are swallowed and only stored, so logging never throws
                        // into the caller.
                        if (StoreLogExceptions)
                        {
                            logExceptions.Add(exception);
                        }
                        return false; // do not throw the exception, log should not affect the executed code, exceptions are stored optionally in exceptions List
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Write execution log entry containing header and parameters into specified file.
        /// </summary>
        /// <param name="stopwatch">Optionally provide the stopwatch to log the execution time or provide null to make log faster (without the time measurement). Null is recommended for log flags</param>
        /// <param name="header">Main log line, for example BRIVITRO.APP.STARTUP or...</param>
        /// <param name="initialConnectionState">Provide the initial connection state of the log method uses DbConnection</param>
        /// <param name="finalConnectionState"></param>
        /// <param name="skipCallerFrames"></param>
        /// <param name="skipFrames"></param>
        /// <param name="additionalData">Optional additional log data</param>
        /// <returns>True if log was written</returns>
        public static bool WriteExecutionLog(Stopwatch stopwatch, string header, ConnectionState? initialConnectionState = null, ConnectionState? finalConnectionState = null, int skipCallerFrames = 2, int skipFrames = 1, params string[] additionalData)
        {
            if (IsLogEnabled)
            {
                // Get caller method which is executing this method, its name is passed as the method name of the log entry
                MethodBase methodBase = new StackFrame(skipFrames).GetMethod();
                // The caller skip is raised by one because this overload adds its own frame
                // between the caller and the core writer.
                return WriteExecutionLog(stopwatch, header, methodBase.ReflectedType.FullName + "." + methodBase.Name, initialConnectionState, finalConnectionState
                    , skipCallerFrames + 1, additionalData);
            }
            return false;
        }

        public static void WriteExecutionLog(Stopwatch stopwatch, DbCommand command, ConnectionState? initialConnectionState = null, ConnectionState? finalConnectionState = null, int skipCallerFrames = 2, int skipFrames = 3, params string[] additionalData)
        {
            if (IsLogEnabled)
            {
                // Stopped before formatting so the logged duration excludes the logging work.
                stopwatch?.Stop();
                MethodBase methodBase = new StackFrame(skipFrames).GetMethod();
                // Frames from the DbCommandExecuteExtensions type are skipped so the logged method
                // is the code that issued the command.
                while (methodBase.DeclaringType.Name == "DbCommandExecuteExtensions")
                {
                    methodBase = new StackFrame(skipFrames++).GetMethod();
                }

                List<string> info = new();
                string sqlFile = string.Empty;
                if (command.CommandText.StartsWith(FILE_NAME_PREFIX))
                {
                    // For "-- Filename: a.sql" followed by a newline, the name becomes "a.sql";
                    // text with the prefix but no newline uses the rest of the text as the name.
                    int nameEnd = command.CommandText.IndexOfAny(new[] { '\r', '\n' });
                    sqlFile = command.CommandText.Substring(0, nameEnd < 0 ? command.CommandText.Length : nameEnd).Remove(0, FILE_NAME_PREFIX.Length);
                }
                LastExecutedSqlFiles?.Enqueue(sqlFile);

                info.Add(!string.IsNullOrEmpty(sqlFile) ? "File: " + sqlFile : "File: NONE");
                // additionalData must not be null here; AddRange throws on null.
                info.AddRange(additionalData);
                ExecutionLog.WriteExecutionLog(stopwatch, "BRIVITRO.DATA EXECUTION", methodBase.ReflectedType.FullName + "." + methodBase.Name, initialConnectionState, finalConnectionState,
                    skipCallerFrames, info.ToArray());
            }
        }

        /// <summary>
        /// Write execution log entry for a command, naming where and how it was run.
        /// </summary>
        public static void WriteExecutionLog(Stopwatch stopwatch, DbCommand command, ConnectionState? initialConnectionState, ConnectionState? finalConnectionState, Source source, QueryType queryType, params string[] additionalData)
        {
            if (IsLogEnabled)
            {
                List<string> info = new() { $"Source: {source}", $"Query type: {queryType}" };
                info.AddRange(additionalData);
                WriteExecutionLog(stopwatch, command, initialConnectionState, finalConnectionState, additionalData: info.ToArray());
            }
        }

        public static List<string> GetParametersInfo(this DbCommand command, params string[] additionalData)
        {
            List<string> parameterStrings = new();
            List<DbParameter> dbParameters = new();
            foreach (var p in command.Parameters)
            {
                // Items that are not DbParameter become null and render with an empty name.
                dbParameters.Add(p as DbParameter);
            }
            string[] parameters = dbParameters.Select(x =>
            {
                var value = x?.Value ?? "NULL";
                var cleanValue = value;
                if (cleanValue is string) { cleanValue = (cleanValue as string).Replace(System.Environment.NewLine, " "); }
                return $"\"{x?.ParameterName}\": \"{cleanValue}\"";
            }).ToArray();
            if (parameters is not null && parameters.Length > 0)
            {
                parameterStrings.Add("Parameters: {" + string.Join(", ", parameters) + "}");
            }
            else
            {
                // Always emits a parameters entry, so the column is present even for commands
                // without parameters.
                parameterStrings.Add("Parameters: {}");
            }
            parameterStrings.AddRange(additionalData);
            return parameterStrings;
        }

        #endregion

        static List<string> buffer;
        /// <summary>
        /// Only valid after a successful InitializeLog; before that the buffer is null.
        /// </summary>
        private static void PutInBuffer(string line)
        {
            buffer.Add(line);
            if (buffer.Count >= bufferSize)
            {
                FlushBuffer();
            }
        }
        /// <summary>
        /// Same threshold rule as the single-line version; a large batch can push the count well
        /// past bufferSize before the flush.
        /// </summary>
        private static void PutInBuffer(string[] lines)
        {
            buffer.AddRange(lines);
            if (buffer.Count >= bufferSize)
            {
                FlushBuffer();
            }
        }
    }
}
