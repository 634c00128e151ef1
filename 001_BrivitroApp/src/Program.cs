using System;
using System.Windows.Forms;
using Autofac;
using Brivitro.App.Tools.CommandLine.Tools;
using Brivitro.App.Tools.URLProtocol;

namespace Brivitro.App
{
    /// <summary>
    /// The desktop program's four ways in: the scheduler agent, a command-line scripts file, a Brivitro Desktop
    /// link, and otherwise the window program.
    /// </summary>
    public static class Program
    {
        public const string SchedulerAgentArgument = "scheduler-agent";
        public const string CommandsFileExtension = ".brivitrocmd";
        public const string UrlProtocolPrefix = "brivitrodesktop://";

        [STAThread]
        public static void Main(string[] args)
        {
            string argument = args.Length > 0 ? args[0] : null;

            if (argument == SchedulerAgentArgument)
            {
                SchedulerAgentStartup.Run();
                return;
            }

            if (argument != null && argument.EndsWith(CommandsFileExtension, StringComparison.OrdinalIgnoreCase))
            {
                // ProcessCmdCall ends the process with its exit code.
                CmdImportController.CmdImportLog = new Log();
                CmdImportController.ProcessCmdCall(argument);
                return;
            }

            MonoWinForms.Init();
            new SkinRegistration();
            BrivitroDesktopController.RegisterServices();

            bool runFromUrlProtocol = argument != null && argument.StartsWith(UrlProtocolPrefix, StringComparison.OrdinalIgnoreCase);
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
