using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Brivitro.SQLServerExpressInstaller.Tests
{
    /// <summary>
    /// Starts a private Xvfb X server (no TCP) for the Windows Forms tests and points DISPLAY at it.
    /// </summary>
    public sealed class XvfbDisplay : IDisposable
    {
        private readonly Process xvfb;

        // Mono's X11 layer reads DISPLAY from the native environment, which Environment.SetEnvironmentVariable does not change.
        [DllImport("libc", EntryPoint = "setenv")]
        private static extern int NativeSetEnv(string name, string value, int overwrite);

        public XvfbDisplay()
        {
            MonoWinForms.Init();

            for (int display = 91; display < 120; display++)
            {
                if (File.Exists($"/tmp/.X11-unix/X{display}") || File.Exists($"/tmp/.X{display}-lock"))
                    continue;

                xvfb = Process.Start(new ProcessStartInfo("Xvfb", $":{display} -screen 0 1024x800x24 -nolisten tcp")
                {
                    UseShellExecute = false,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true
                });
                // Under load (the test assemblies start side by side) the server can take several seconds to listen.
                for (int i = 0; i < 300 && !File.Exists($"/tmp/.X11-unix/X{display}") && !xvfb.HasExited; i++)
                    Thread.Sleep(100);
                if (!xvfb.HasExited && File.Exists($"/tmp/.X11-unix/X{display}"))
                {
                    Environment.SetEnvironmentVariable("DISPLAY", $":{display}");
                    NativeSetEnv("DISPLAY", $":{display}", 1);
                    return;
                }
            }
            throw new InvalidOperationException("Could not start Xvfb.");
        }

        public void Dispose()
        {
            if (xvfb != null && !xvfb.HasExited)
            {
                xvfb.Kill();
                xvfb.WaitForExit();
            }
            xvfb?.Dispose();
        }
    }
}
