using System;
using Brivitro.App.Tools.MessageBoxes;

namespace Brivitro.App.Tools.CommandLine.Tools
{
    /// <summary>
    /// Writes the messages to the console, for runs without windows (the scheduler agent and the
    /// command-line import); errors go to the error stream.
    /// </summary>
    public class ConsoleMessageBoxProvider : IMessageBoxProvider
    {
        public void ShowError(string message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public void ShowError(string message, string title)
        {
            Console.Error.WriteLine(title + ": " + message);
        }

        public void ShowException(Exception ex, string message)
        {
            Console.Error.WriteLine("Error: " + message);
            if (ex != null)
            {
                Console.Error.WriteLine(ex.ToString());
            }
        }

        public void ShowWarning(string message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }
}
