using System;
using System.Diagnostics;
using System.IO;
using Brivitro.SQLServerExpressInstaller.Tests;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The desktop program's ways in, each run as the program itself: a separate process started on Brivitro.App.dll.
    /// </summary>
    public class ProgramTests : IClassFixture<XvfbDisplay>
    {
        // The program's own build output (bin/<Configuration>/net8.0), beside the test's.
        private static readonly string ProgramPath = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory,
            "../../../../../001_BrivitroApp/bin", new DirectoryInfo(AppContext.BaseDirectory).Parent!.Name, "net8.0/Brivitro.App.dll"));

        private static Process Start(string argument)
        {
            var startInfo = new ProcessStartInfo("dotnet") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            startInfo.ArgumentList.Add(ProgramPath);
            if (argument != null)
                startInfo.ArgumentList.Add(argument);
            var process = Process.Start(startInfo)!;
            process.OutputDataReceived += (_, _) => { };
            process.ErrorDataReceived += (_, _) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        private static int Run(string argument)
        {
            using var process = Start(argument);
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
    }
}
