/*
 * Lets the process attach to the console of its parent process through kernel32, so output can
 * reach the launching console, and detach from it again. A flag records whether a console is
 * currently attached. Attaching first frees any console already attached. Interop exceptions are
 * swallowed.
 */
using System;
using System.Runtime.InteropServices;

namespace Brivitro.App
{
    public class ConsoleHelper
    {
        #region interop

        /// <summary>
        /// The value -1 tells AttachConsole to use the parent process's console.
        /// </summary>
        const int ATTACH_PARENT_PROCESS = -1;

        [DllImport("kernel32.dll")]
        static extern int AttachConsole(int dwProcessId);

        [DllImport("kernel32.dll")]
        static extern Int32 FreeConsole();

        #endregion

        bool isConsoleAttached = false;

        public void AttachConsoleToProcess()
        {
            try
            {
                FreeConsoleFromProcess();
                if (!isConsoleAttached)
                {
                    // AttachConsole returns nonzero on success, which sets the flag.
                    this.isConsoleAttached = (AttachConsole(ATTACH_PARENT_PROCESS) != 0);
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        public void FreeConsoleFromProcess()
        {
            try
            {
                if (this.isConsoleAttached)
                {
                    // FreeConsole returns nonzero on success, so the flag clears only when
                    // detaching works and stays set if it fails.
                    this.isConsoleAttached = (FreeConsole() == 0);
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }
}
