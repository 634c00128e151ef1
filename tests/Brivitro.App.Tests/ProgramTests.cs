using System;
using System.Diagnostics;
using System.IO;
using Brivitro.App.Tools.URLProtocol;
using Brivitro.SQLServerExpressInstaller.Tests;
using Brivitro.Tests.Shared;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The desktop program's ways in, each run as the program itself: a separate process started on Brivitro.App.dll.
    /// </summary>
    [Collection(nameof(StaticData))]
    public class ProgramTests : IClassFixture<XvfbDisplay>
    {
        // The program's own build output (bin/<Configuration>/net8.0), beside the test's.
        private static readonly string ProgramPath = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory,
            "../../../../../Brivitro.App/bin", new DirectoryInfo(AppContext.BaseDirectory).Parent!.Name, "net8.0/Brivitro.App.dll"));

        private static Process Start(string argument, System.Text.StringBuilder output = null)
        {
            var startInfo = new ProcessStartInfo("dotnet") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            startInfo.ArgumentList.Add(ProgramPath);
            if (argument != null)
                startInfo.ArgumentList.Add(argument);
            var process = Process.Start(startInfo)!;
            process.OutputDataReceived += (_, e) => { lock (startInfo) output?.AppendLine(e.Data); };
            process.ErrorDataReceived += (_, e) => { lock (startInfo) output?.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        internal static int Run(string argument, System.Text.StringBuilder output = null)
        {
            using var process = Start(argument, output);
            Assert.True(process.WaitForExit(60_000), "the program did not end");
            return process.ExitCode;
        }

        [Fact]
        public void CommandsFile_ThatDoesNotExist_ExitsWithMinus2()
        {
            Assert.Equal(-2 & 0xFF, Run(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".brivitrocmd")));
        }

        [Fact]
        public void CommandsFile_ThatIsNotValid_ExitsWithMinus3()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".brivitrocmd");
            File.WriteAllText(file, "<Commands><NotClosed>");
            try
            {
                Assert.Equal(-3 & 0xFF, Run(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// A valid file stops at the licence check: each command is refused, written to the log the file names and
        /// counted in the exit code.
        /// </summary>
        [Fact]
        public void CommandsFile_WithAnImport_StopsAtTheLicenceCheck_AndCountsAndLogsIt()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            var output = new System.Text.StringBuilder();
            try
            {
                var file = CommandsFileTests.WriteImportFile(Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.PostgreSql, TestDatabase.PostgreSql, folder, folder);

                Assert.Equal(1, Run(file, output));
                Assert.Contains("licence could not be verified", output.ToString());
                Assert.Contains("licence could not be verified", File.ReadAllText(Assert.Single(Directory.GetFiles(folder, "*.log"))));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The scheduler agent without its settings file reports it and ends with a failure's code, not an abort.
        /// </summary>
        [Fact]
        public void SchedulerAgent_WithoutItsSettingsFile_ReportsIt_AndExitsWith1()
        {
            var output = new System.Text.StringBuilder();
            Assert.Equal(1, Run(Program.SchedulerAgentArgument, output));
            Assert.Contains("Error while starting Brivitro Agent:", output.ToString());
            Assert.Contains("agentSettings.json", output.ToString());
        }

        [Fact]
        public void WindowProgram_Starts_AndALinkIsHandedToIt()
        {
            var startedAt = DateTime.UtcNow.AddSeconds(-1);
            using var windowProgram = Start(null);
            try
            {
                // The window program listens for links once it holds the instance mutex: its pipe's socket file is
                // made anew then (one left by an earlier run is older).
                var pipe = Path.Combine(Path.GetTempPath(), "CoreFxPipe_" + UrlProtocolSettings.PIPE_NAME);
                bool Listening() => File.Exists(pipe) && File.GetLastWriteTimeUtc(pipe) >= startedAt;
                var started = Stopwatch.StartNew();
                while (!Listening() && !windowProgram.HasExited && started.Elapsed < TimeSpan.FromSeconds(60))
                    System.Threading.Thread.Sleep(100);
                Assert.False(windowProgram.HasExited, "the window program ended");
                Assert.True(Listening(), "the window program does not listen for links");

                // A second start with a link hands it over and ends at once.
                Assert.Equal(0, Run(UrlProtocolSettings.PROTOCOL_PREFIX + "Brivitro/Database/1"));
                Assert.False(windowProgram.HasExited, "the window program ended");
            }
            finally
            {
                if (!windowProgram.HasExited)
                {
                    windowProgram.Kill(true);
                    windowProgram.WaitForExit();
                }
            }
        }
    }
}
