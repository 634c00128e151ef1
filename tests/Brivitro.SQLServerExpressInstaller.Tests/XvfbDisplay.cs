using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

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

            // -displayfd: Xvfb picks a free display itself and writes its number once it accepts connections.
            xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -screen 0 1024x800x24 -nolisten tcp")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            });
            xvfb.ErrorDataReceived += (_, _) => { };
            xvfb.BeginErrorReadLine();
            var display = xvfb.StandardOutput.ReadLine();
            if (!string.IsNullOrWhiteSpace(display) && !xvfb.HasExited)
            {
                Environment.SetEnvironmentVariable("DISPLAY", $":{display.Trim()}");
                NativeSetEnv("DISPLAY", $":{display.Trim()}", 1);
                return;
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
