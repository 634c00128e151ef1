/*
 * Hands out wrappers around one shared log writer that appends timestamped lines to a parser log
 * file under the configuration folder. The file path, including its timestamp, is fixed once per
 * process by a Lazy, and working it out also starts a background sweep of old logs. GetLogWriter
 * opens the writer if needed and registers its wrapper in a weak table, and StopUsingLogWriter
 * unregisters it. Both then call CleanLog, which flushes and, once no wrapper is registered,
 * disposes the writer so the next GetLogWriter reopens the file in append mode. Any failure falls
 * back to null writers or streams.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.ConfigurationFileHelperLibrary;

namespace Brivitro.App.UserControls.DataLineage
{
	public static class LineageLoggerManager
	{
		private const string PARSER_LOG_PREFIX = "brivitro_parser_";
		private const string PARSER_LOG_EXT = ".log";
		/// <summary>
		/// Computed at most once, so every reopening after a CleanLog appends to the same file; a
		/// null path sends output to Stream.Null.
		/// </summary>
		private static readonly Lazy<string> parserLogFilePath = new Lazy<string>(() => GetParserLogFilePathImpl());
		private static string GetParserLogFilePath() => parserLogFilePath.Value;


		private static TextWriter synchronizedWriter = null;
		private static readonly object logWriterLock = new object();

		/// <summary>
		/// Registered wrappers keep CleanLog from closing the writer; a wrapper that is
		/// garbage-collected without StopUsingLogWriter drops out of the table by itself.
		/// </summary>
		private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<TextWriterWrapper, object> usedWriters = new System.Runtime.CompilerServices.ConditionalWeakTable<TextWriterWrapper, object>();

		public class TextWriterWrapper
		{
			public TextWriterWrapper(TextWriter writer)
			{
				// A null writer becomes TextWriter.Null, so WriteLine never dereferences null.
				this.Writer = writer ?? TextWriter.Null;
			}

			public TextWriter Writer { get; }
			public void WriteLine(string message) => Writer.WriteLine(GetMessage(message));

			public static TextWriterWrapper Null { get; } = new TextWriterWrapper(TextWriter.Null);
		}

		public static TextWriterWrapper GetLogWriter()
		{
			try
			{
				TextWriterWrapper wrapper;

				lock (logWriterLock)
				{
					// Null both on first use and after CleanLog closed the writer because no
					// wrapper was registered.
					if (synchronizedWriter == null)
					{
						synchronizedWriter = TextWriter.Synchronized(new StreamWriter(CreateNewLogStream()));
					}

					wrapper = new TextWriterWrapper(synchronizedWriter);

					// Each wrapper is a new instance, so Add never sees a duplicate key.
					usedWriters.Add(wrapper, true);
				}

				// CleanLog takes the lock itself; the new wrapper is already registered, so this
				// call only flushes.
				CleanLog();

				return wrapper;
			}
			catch
			{
				// Failed to create log file, so return a dummy writer instead
				return new TextWriterWrapper(TextWriter.Null);
			}
		}

		/// <summary>
		/// Null only triggers the flush and cleanup; removing an unregistered wrapper does nothing.
		/// </summary>
		public static void StopUsingLogWriter(TextWriterWrapper writer)
		{
			if (writer != null)
			{
				usedWriters.Remove(writer);
			}

			CleanLog();
		}

		private static Stream CreateNewLogStream()
		{
			try 
			{
				var parserLogFilePath = GetParserLogFilePath();
                if (!string.IsNullOrEmpty(parserLogFilePath))
                {
					var folder = Path.GetDirectoryName(parserLogFilePath);
					if (!Directory.Exists(folder))
					{
						Directory.CreateDirectory(folder);
					}
					// Append mode creates the file when missing and keeps earlier lines when it is
					// reopened.
					return Stream.Synchronized(File.Open(parserLogFilePath, FileMode.Append));
				}
			}
			catch 
			{ }

			return Stream.Null;
		}

		private static string GetParserLogFilePathImpl()
		{
			try
			{
				var confFolderPath = ConfigurationFileHelper.GetConfFolderPath();
				if (string.IsNullOrWhiteSpace(confFolderPath))
				{
					return null;
				}
				var parserLogDirectoryPath = Path.Combine(confFolderPath, @"ParserLog");
				// Fire-and-forget; it runs once because the Lazy evaluates this method only once.
				Task.Run(() => RemoveOldParserLogs(parserLogDirectoryPath));
				var logFileName = PARSER_LOG_PREFIX + DateTime.Now.ToString("yyyyMMdd_HHmmss") + PARSER_LOG_EXT;
				var parserLogFilePath = Path.Combine(parserLogDirectoryPath, logFileName);
				return parserLogFilePath;
			}
			catch 
			{
				return null;
			}
		}

		private static void RemoveOldParserLogs(string parserLogDirectory)
		{
			try
			{
				if(string.IsNullOrEmpty(parserLogDirectory)) return;
				var parserLogDirectoryInfo = new DirectoryInfo(parserLogDirectory);
				if (!parserLogDirectoryInfo.Exists)
				{
					return;
				}
				// Oldest first, so deletions start from the oldest file.
				var allLogFiles = parserLogDirectoryInfo.GetFiles(PARSER_LOG_PREFIX + "*.log", SearchOption.TopDirectoryOnly).OrderBy(x => x.CreationTime).ToList();
				var directorySize = allLogFiles.Select(x => x.Length).Sum();

				// We can at most delete count - 1 files to ensure that at least one file is of more recent creation date than current time
				// This makes debugging the logs easier
				for (int i = 0; i < allLogFiles.Count - 1; i++)
				{
					try
					{
						var fileInfo = allLogFiles[i];
						// A file is deleted while it is older than 30 days or the counted total
						// exceeds 1 GiB. For example, three fresh 600 MiB files total 1800 MiB:
						// the oldest goes (1200 left), then the second (600 left). The count − 1
						// bound always keeps the newest file. The first file that meets neither
						// test stops the loop.
						if (DateTime.Now - fileInfo.CreationTime > TimeSpan.FromDays(30) || directorySize > 1024 * (long)1024 * 1024) // 30 days or 1 GB
						{
							directorySize -= fileInfo.Length;
							fileInfo.Delete();
						}
						else
						{
							break;
						}
					}
					catch
					{
						// The length was subtracted before Delete, so a file that fails to delete
						// still counts as removed from the total.
						continue;
					}
				}
			}
			catch
			{ }
		}

		private static void CleanLog()
		{
			lock (logWriterLock)
			{
				try
				{
					synchronizedWriter?.Flush();
				}
				catch { }

				try
				{
					// Enumerates live entries. When none remain, the writer and its file stream
					// are disposed and the field is cleared for the next GetLogWriter.
					if (!usedWriters.Any())
					{
						synchronizedWriter?.Dispose();
						synchronizedWriter = null;
					}
				}
				catch { }
			}
		}

		public static string GetMessage(string message)
		{
			// Local time with milliseconds, prepended by every wrapper WriteLine.
			return $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {message}";
		}
	}
}
