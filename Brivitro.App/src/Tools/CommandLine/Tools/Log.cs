using System;
using System.IO;
using System.Text;

namespace Brivitro.App.Tools.CommandLine.Tools
{
    /// <summary>
    /// The log of a command-line run: every line goes to the console the process is attached to and,
    /// when a file path is set, is appended to that file.
    /// </summary>
    public class Log
    {
        private readonly object writeLock = new object();
        private readonly ConsoleHelper consoleHelper = new ConsoleHelper();

        public string FilePath { get; }

        public Log()
        {
        }

        public Log(string filePath)
        {
            FilePath = filePath;
            if (!string.IsNullOrEmpty(filePath))
            {
                var directory = Path.GetDirectoryName(filePath);
                if (!string.IsNullOrEmpty(directory))
                {
                    Directory.CreateDirectory(directory);
                }
            }
            consoleHelper.AttachConsoleToProcess();
        }

        /// <summary>
        /// Writes the lines with a timestamp in front of the first one.
        /// </summary>
        public void Write(params string[] lines)
        {
            var builder = new StringBuilder();
            builder.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append(' ');
            builder.Append(string.Join(Environment.NewLine, lines ?? Array.Empty<string>()));
            WriteText(builder.ToString());
        }

        /// <summary>
        /// Writes the lines as they are, without a timestamp.
        /// </summary>
        public void WriteSimple(params string[] lines)
        {
            WriteText(string.Join(Environment.NewLine, lines ?? Array.Empty<string>()));
        }

        public void FreeConsoleFromProcess()
        {
            consoleHelper.FreeConsoleFromProcess();
        }

        private void WriteText(string text)
        {
            lock (writeLock)
            {
                Console.WriteLine(text);
                if (!string.IsNullOrEmpty(FilePath))
                {
                    File.AppendAllText(FilePath, text + Environment.NewLine);
                }
            }
        }
    }
}
