using System;
using System.Diagnostics;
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
        private readonly IntPtr connection;

        // Mono's X11 layer reads DISPLAY from the native environment, which Environment.SetEnvironmentVariable does not change.
        [DllImport("libc", EntryPoint = "setenv")]
        private static extern int NativeSetEnv(string name, string value, int overwrite);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(string name);

        [DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);

        public XvfbDisplay()
        {
            MonoWinForms.Init();

            // -displayfd: Xvfb picks a free display itself and writes its number once it accepts connections.
            xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -noreset -screen 0 1024x800x24 -nolisten tcp")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            });
            xvfb.ErrorDataReceived += (_, _) => { };
            xvfb.BeginErrorReadLine();
            var display = ":" + xvfb.StandardOutput.ReadLine()?.Trim();
            // Wait until a client gets in, and keep that connection for the fixture's life: an X server
            // resets whenever its last client leaves, and refuses connections while it does.
            for (int i = 0; i < 100 && !xvfb.HasExited; i++)
            {
                connection = XOpenDisplay(display);
                if (connection != IntPtr.Zero)
                {
                    Environment.SetEnvironmentVariable("DISPLAY", display);
                    NativeSetEnv("DISPLAY", display, 1);
                    return;
                }
                Thread.Sleep(100);
            }
            throw new InvalidOperationException("Could not start Xvfb.");
        }

        public void Dispose()
        {
            if (connection != IntPtr.Zero)
                XCloseDisplay(connection);
            if (xvfb != null && !xvfb.HasExited)
            {
                xvfb.Kill();
                xvfb.WaitForExit();
            }
            xvfb?.Dispose();
        }
    }
}
