/*
 * Checks ExecutionLog against a temporary log file, and FixedSizedQueue on its own. ExecutionLog
 * is static: InitializeLog opens the log at a path, WriteExecutionLog records an entry and the SQL
 * file name read from the command's Filename header into LastExecutedSqlFiles, and the file is
 * read only after FlushBuffer. Each test turns logging off and deletes its file in finally, since
 * the static state outlives the test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Brivitro.Log.Execution;
using Microsoft.Data.SqlClient;
using Xunit;

namespace Brivitro.Log.Tests
{
    public class ExecutionLogTests
    {
        [Fact]
        public void Executed_command_is_logged_with_its_sql_file_and_parameters()
        {
            // A new GUID in the file name gives each run its own log file.
            string path = Path.Combine(Path.GetTempPath(), $"brivitro-log-{Guid.NewGuid():N}.log");
            try
            {
                Assert.True(ExecutionLog.InitializeLog(path));
                // The first line is the header from which the SQL file name is read; the name ends
                // at the line break.
                SqlCommand command = new SqlCommand("-- Filename: Select.Reports.GetObject.sql" + Environment.NewLine + "SELECT 1");
                command.Parameters.AddWithValue("report_id", 7);

                ExecutionLog.WriteExecutionLog(Stopwatch.StartNew(), command, null, null, Source.C_SharpManaged, QueryType.ExecuteReader,
                    ExecutionLog.GetParametersInfo(command).ToArray());
                Assert.True(ExecutionLog.FlushBuffer());

                // The last non-empty line is taken because the file may end with a line break.
                string entry = File.ReadAllLines(path).Last(x => x.Length > 0);
                Assert.Contains("BRIVITRO.DATA EXECUTION", entry);
                Assert.Contains("File: Select.Reports.GetObject.sql", entry);
                // Parameters come from GetParametersInfo and are written as JSON-like text with
                // the value quoted, 7 becoming "7".
                Assert.Contains("Parameters: {\"report_id\": \"7\"}", entry);
                // The queue holds recently executed file names, the newest last.
                Assert.Equal("Select.Reports.GetObject.sql", ExecutionLog.LastExecutedSqlFiles.queue.Last());
            }
            finally
            {
                // Logging is a static switch; turning it off keeps later code from writing to the
                // deleted file.
                ExecutionLog.IsLogEnabled = false;
                File.Delete(path);
            }
        }

        [Fact]
        public void Sql_file_name_ends_at_the_first_line_break_of_any_style()
        {
            string path = Path.Combine(Path.GetTempPath(), $"brivitro-log-{Guid.NewGuid():N}.log");
            try
            {
                Assert.True(ExecutionLog.InitializeLog(path));

                // A CRLF break must end the name just as Environment.NewLine does; the second
                // command has no break at all, so its name runs to the end of the text.
                ExecutionLog.WriteExecutionLog(Stopwatch.StartNew(), new SqlCommand("-- Filename: Select.Reports.GetObject.sql\r\nSELECT 1"),
                    null, null, Source.C_SharpManaged, QueryType.ExecuteReader);
                ExecutionLog.WriteExecutionLog(Stopwatch.StartNew(), new SqlCommand("-- Filename: Select.Reports.GetList.sql"),
                    null, null, Source.C_SharpManaged, QueryType.ExecuteReader);

                // TakeLast(2) because the static queue may still hold names from other tests.
                Assert.Equal(new[] { "Select.Reports.GetObject.sql", "Select.Reports.GetList.sql" }, ExecutionLog.LastExecutedSqlFiles.queue.TakeLast(2));
            }
            finally
            {
                ExecutionLog.IsLogEnabled = false;
                File.Delete(path);
            }
        }

        [Fact]
        public void Queue_keeps_only_the_newest_items()
        {
            // Capacity 3: enqueuing 1 to 5 drops 1 and 2, the oldest, leaving 3, 4 and 5.
            FixedSizedQueue<int> queue = new FixedSizedQueue<int>(3);
            foreach (int i in Enumerable.Range(1, 5))
            {
                queue.Enqueue(i);
            }

            Assert.Equal(new[] { 3, 4, 5 }, queue.queue.ToArray());
        }
    }
}
