using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Brivitro.Log.Error
{
    /// <summary>
    /// Error logger with the same line layout as ExecutionLog but without duration columns and with
    /// its own file, buffer and exception list.
    /// </summary>
    public static class ErrorLog
    {
        #region Buffer
        private const int BUFFER_SIZE = 10000;
        #endregion
        #region Log internals and flags
        public static bool HasLogArgument { get; set; }

        // If true, the log is written to *.log file
        public static bool IsLogEnabled { get; set; }

        // Here the whole log is written, if null nothing is written to log
        public static string ErrorLogFilePath { get; set; }

        // Last time the log was saved to the file, used to put a blank line when more than 1 second passed since the previous entry
        public static DateTime LastLogTime { get; set; } = DateTime.Now;

        // Stores information about exceptions encountered during the logging activation
        public static bool StoreLogExceptions { get; set; } = true;
        #endregion

        #region Execution log exceptions
        // Stores exceptions during log initialization
        static readonly List<Exception> logExceptions = new List<Exception>();
        public static string LogExceptionsString => string.Join(Environment.NewLine + Environment.NewLine, logExceptions.Select(x => x.ToString()));
        #endregion
        #region Buffer
        private static bool useBuffer = false;
        #endregion
        public const string FILE_NAME_PREFIX = "-- Filename: ";

        #region Static methods
        /// <summary>
        /// Initialize the error log at the given path.
        /// </summary>
        /// <returns>True is initialized log</returns>
        public static bool InitializeLog(string logPath)
        {
            // Unlike ExecutionLog, a whitespace-only path is rejected and the flag is set only
            // after the path check, and no environment switch is consulted.
            if (string.IsNullOrWhiteSpace(logPath))
            {
                if (StoreLogExceptions)
                    logExceptions.Add(new ArgumentException("The application log path is not provided for /elp parameter."));
                IsLogEnabled = false;
                return false;
            }
            IsLogEnabled = true;
            ErrorLogFilePath = logPath;

            // The first entry is written directly to the file because buffering is off, which
            // checks the path before buffering starts.
            if (WriteExecutionLog("BRIVITRO.APP LOG", null, null, 2, 1, "Application error log initialized"))
            {
                Console.WriteLine("Application error log initialized: " + ErrorLogFilePath);
                // After this, entries stay in memory until BUFFER_SIZE lines accumulate or
                // FlushBuffer is called.
                useBuffer = true;
                buffer = new List<string>(15000);

                return true;
            }
            Console.WriteLine("Error occurred while writing application error log to: " + ErrorLogFilePath);
            IsLogEnabled = false;
            return false;
        }

        public static bool InitializeLog()
        {
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            if (!string.IsNullOrWhiteSpace(documentsPath))
            {
                // The local start time prefixes the file name, so runs started in the same second
                // append to the same file.
                if (InitializeLog(Path.Combine(documentsPath, $"{DateTime.Now:[yyyy-MM-dd HHmmss]} BrivitroError.log")))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Write error log entry containing header and parameters into specified file.
        /// </summary>
        /// <param name="header">Main log line, for example BRIVITRO.APP.STARTUP or...</param>
        /// <param name="initialConnectionState">Provide the initial connection state if the log method uses DbConnection</param>
        /// <param name="finalConnectionState"></param>
        /// <param name="skipCallerFrames"></param>
        /// <param name="skipFrames"></param>
        /// <param name="additionalData">Optional additional log data</param>
        /// <returns>True if log was written</returns>
        public static bool WriteExecutionLog(string header, ConnectionState? initialConnectionState = null, ConnectionState? finalConnectionState = null, int skipCallerFrames = 2, int skipFrames = 1, params string[] additionalData)
        {
            if (IsLogEnabled)
            {
                // Get caller method which is executing this method, its name is passed as the method name of the log entry
                MethodBase methodBase = new StackFrame(skipFrames).GetMethod();
                // The caller skip grows by one to account for this overload's own frame.
                return WriteExecutionLog(header, methodBase.ReflectedType.FullName + "." + methodBase.Name, initialConnectionState, finalConnectionState
                    , skipCallerFrames + 1, additionalData);
            }
            return false;
        }

        /// <summary>
        /// Writes an entry marked with its type (for example [Warning]) before the header.
        /// </summary>
        public static bool WriteExecutionLog(string header, Brivitro.Shared.Enums.LogTypeEnum.LogType type, params string[] additionalData)
        {
            if (IsLogEnabled)
            {
                MethodBase methodBase = new StackFrame(1).GetMethod();
                return WriteExecutionLog($"[{type}] {header}", methodBase.ReflectedType.FullName + "." + methodBase.Name, null, null, 3, additionalData);
            }
            return false;
        }

        private static bool WriteExecutionLog(string header, string methodName, ConnectionState? initialConnectionState = null, ConnectionState? finalConnectionState = null, int skipCallerFrames = 2, params string[] additionalData)
        {
            if (IsLogEnabled)
            {
                // Get caller method which is executing this method, skip 2 stack frames because first will be actually a stack frame of this method,
                // the second one will be the overload which calls this one
                MethodBase methodBase = null;
                // Steps back toward frame 0 until a method is found, so an oversized skip count
                // still finds a caller.
                for (int i = 0; methodBase == null && (skipCallerFrames - i) >= 0; i++)
                {
                    methodBase = new StackFrame(skipCallerFrames - i).GetMethod();
                }

                // If previous record was more than 1 second ago, only then put a blank line in the log
                TimeSpan timespan = DateTime.Now - LastLogTime;
                // More than one second since the last entry adds an empty line before this one.
                bool putBlankLine = timespan.TotalSeconds > 1;
                LastLogTime = DateTime.Now;

                // Columns are time, header, caller, method name, initial state, final state, then
                // extra data; empty columns keep positions fixed.
                string log = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss};{header};{methodBase?.ReflectedType.FullName}.{methodBase?.Name};{methodName};"
                    + $"{(initialConnectionState.HasValue ? $"{initialConnectionState};" : ";")}"
                    + $"{(finalConnectionState.HasValue ? $"{finalConnectionState};" : ";")}"
                    + $"{string.Join(";", additionalData?.Select(x => x?.Replace(Environment.NewLine, " ")))}";

                if (IsLogEnabled && !string.IsNullOrEmpty(ErrorLogFilePath))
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
                                File.AppendAllText(ErrorLogFilePath, Environment.NewLine);
                            File.AppendAllText(ErrorLogFilePath, log + Environment.NewLine);
                        }
                        return true;
                    }
                    catch (Exception exception)
                    {
                        if (StoreLogExceptions)
                        {
                            logExceptions.Add(exception);
                        }
                        // Failures are only recorded, never thrown, so the error log cannot break
                        // the calling code.
                        return false; // do not throw the exception, log should not affect the executed code, exceptions are stored optionally in exceptions List
                    }
                }
            }
            return false;
        }
        #endregion

        static List<string> buffer;
        private static void PutInBuffer(string line)
        {
            buffer.Add(line);
            // At 10000 buffered lines a flush is attempted; the buffer was allocated with capacity
            // 15000.
            if (buffer.Count >= BUFFER_SIZE)
            {
                FlushBuffer();
            }
        }
        public static bool FlushBuffer()
        {
            if (IsLogEnabled && useBuffer)
            {
                try
                {
                    // Cleared only on success so a failed append keeps the lines for a later
                    // flush.
                    File.AppendAllLines(ErrorLogFilePath, buffer.ToArray());
                    buffer.Clear();
                    return true;
                }
                catch (Exception)
                {
                    // When writes keep failing the buffer is dropped once it exceeds 100000 lines,
                    // bounding memory.
                    if (buffer.Count > 10 * BUFFER_SIZE)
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
    }
}
