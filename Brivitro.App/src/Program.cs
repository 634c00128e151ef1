using System;
using System.Windows.Forms;
using Autofac;
using Brivitro.App.Tools.CommandLine;
using Brivitro.App.Tools.URLProtocol;

namespace Brivitro.App
{
    /// <summary>
    /// The desktop program's four ways in: the scheduler agent, a command-line scripts file, a Brivitro Desktop
    /// link, and otherwise the window program.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The argument the agent installer registers the scheduler agent's service with.
        /// </summary>
        public const string SchedulerAgentArgument = "scheduler-agent";

        [STAThread]
        public static void Main(string[] args)
        {
            string argument = args.Length > 0 ? args[0] : null;

            if (argument == SchedulerAgentArgument)
            {
                try
                {
                    SchedulerAgentStartup.Run();
                }
                catch (Exception)
                {
                    // The agent has reported why it could not start.
                    Environment.ExitCode = 1;
                }
                return;
            }

            MonoWinForms.Init();
            BrivitroDesktopController.RegisterServices();

            if (argument != null && argument.EndsWith("." + CommandBuilderBase.COMMANDS_FILE_EXTENSION, StringComparison.OrdinalIgnoreCase))
            {
                // ProcessCmdCall ends the process with its exit code.
                CmdImportController.CmdImportLog = new Tools.CommandLine.Tools.Log();
                CmdImportController.ProcessCmdCall(argument);
                return;
            }

            new SkinRegistration();

            bool runFromUrlProtocol = argument != null && argument.StartsWith(UrlProtocolSettings.PROTOCOL_PREFIX, StringComparison.OrdinalIgnoreCase);
            if (runFromUrlProtocol)
            {
                BrivitroDesktopController.Container.Resolve<IUrlProtocolArgsService>().SetUrlProtocolArgs(argument);
            }

            using IUrlProtocolService urlProtocolService = BrivitroDesktopController.Container.Resolve<IUrlProtocolService>();
            if (urlProtocolService.ManageUrlProtocolCommunication(runFromUrlProtocol))
            {
                // The link was handed to the instance that is already running.
                return;
            }

            StartForm startForm = BrivitroDesktopController.Container.Resolve<StartForm>();
            startForm.SetParameters(urlProtocolService, runFromUrlProtocol ? null : argument);
            Application.Run(startForm);
        }
    }
}
