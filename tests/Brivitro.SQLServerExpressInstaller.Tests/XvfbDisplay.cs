using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace Brivitro.SQLServerExpressInstaller.Tests
{
    /// <summary>
    /// Starts a private Xvfb X server (no TCP) for the Windows Forms tests and points DISPLAY at it. DISPLAY belongs to
    /// the whole test process, so the fixtures of several test classes share one server, stopped with the last of them.
    /// </summary>
    public sealed class XvfbDisplay : IDisposable
    {
        private static readonly object Lock = new object();
        private static int users;
        private static Process xvfb;
        private static IntPtr connection;

        // Mono's X11 layer reads DISPLAY from the native environment, which Environment.SetEnvironmentVariable does not change.
        [DllImport("libc", EntryPoint = "setenv")]
        private static extern int NativeSetEnv(string name, string value, int overwrite);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(string name);

        [DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);

        public XvfbDisplay()
        {
            lock (Lock)
            {
                if (users++ == 0)
                {
                    Start();
                }
            }
        }

        private static void Start()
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
            lock (Lock)
            {
                if (--users > 0)
                {
                    return;
                }
                if (connection != IntPtr.Zero)
                    XCloseDisplay(connection);
                connection = IntPtr.Zero;
                if (xvfb != null && !xvfb.HasExited)
                {
                    xvfb.Kill();
                    xvfb.WaitForExit();
                }
                xvfb?.Dispose();
                xvfb = null;
            }
        }
    }
}
