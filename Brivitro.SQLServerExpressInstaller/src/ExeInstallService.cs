/*
 * Runs an executable from its own directory with the given parameters, waits for it to exit or for
 * a timeout to pass, and returns its exit code. On timeout it logs, kills the process and returns
 * 10 instead.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Brivitro.SQLServerExpressInstaller
{
    internal class ExeInstallService
    {
        /// <summary>
        /// Ten minutes. Used when the caller passes no timeout.
        /// </summary>
        private static readonly TimeSpan defaultTimeout = new TimeSpan(0, 10, 0);

        public static int InstallAsExe(string pathToExecutable, string[] parameters, TimeSpan timeout = default(TimeSpan))
        {
            using (var process = new Process())
            {
                process.StartInfo.FileName = pathToExecutable;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.WorkingDirectory = Path.GetDirectoryName(pathToExecutable);

                // Parameters are joined with single spaces and nothing is quoted, so a parameter
                // containing spaces must arrive already quoted. A null array makes string.Join
                // throw.
                process.StartInfo.Arguments = string.Join(" ", parameters);

                process.Start();

                // A zero TimeSpan, including the parameter's default value, selects the ten-minute
                // default. That default becomes 600000 ms in WaitForExit.
                if (timeout == default(TimeSpan))
                    timeout = defaultTimeout;

                // blocking line - waiting for finish
                var finishedSuccessfully = process.WaitForExit((int)timeout.TotalMilliseconds);
                if(!finishedSuccessfully)
                {
                    Program.Log($"Process timeouted: {pathToExecutable}");
                    process.Kill();
                    Program.Log($"Process killed");
                    return 10;
                }

                return process.ExitCode;
            }
        }
    }
}
