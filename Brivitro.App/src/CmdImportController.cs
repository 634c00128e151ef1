/*
 * Runs command line scripts, either sent as bytes by the scheduler or read from a file path. Both
 * entry points parse the content into BrivitroCommandsBase and pass it to the shared
 * ProcessCmdCall. That method sets static data and command-import mode, backs up login info,
 * installs a command-import login and license, runs the commands, then restores the backup. The
 * scheduler path reports problems by throwing exceptions. The file path ends the process with an
 * exit code.
 */
using System;
using System.IO;
using System.Linq;
using Autofac;
using Brivitro.App.Core.Tools.Exceptions;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.Helpers.Licenses;
using Brivitro.App.LoginFormTools.Tools.Licenses;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CommandLine;
using Brivitro.App.Tools.CommandLine.Tools;
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Import.Interfaces.Exceptions;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Brivitro.App
{
    public static class CmdImportController
    {
        public static Tools.CommandLine.Tools.Log CmdImportLog { get; set; }

        public static bool IncludeDependenciesOnImport { get; set; } = false;

        /// <summary>
        /// Captured by SetupForCmdImport and written back by RestoreLoginInfoBackup.
        /// </summary>
        private static LoginInfo LoginInfoBackup { get; set; }

        public static void ProcessCmdCallScheduler(byte[] fileContent, string fileName, long? executionId)
        {
            if (fileContent == null)
            {
                CmdImportLog.FreeConsoleFromProcess();
                string message = "The job's command line data is null.";
                CmdImportLog.Write(message);
                throw new Exception(message);
            }

            using (MemoryStream memoryStream = new MemoryStream(fileContent))
            {
                Exception xmlException;
                var commands = BrivitroCommandsBase.GetCommands(memoryStream, fileName, executionId, out xmlException);
                if (commands == null)
                {
                    CmdImportLog.FreeConsoleFromProcess();
                    string message = "the job's command line data is not valid.";
                    CmdImportLog.Write(message);
                    if (xmlException != null)
                    {
                        CmdImportLog.WriteSimple("Details:", xmlException.ToString());
                        throw new Exception(message, xmlException);
                    }
                    throw new Exception(message);
                }

                var result = ProcessCmdCall(commands);
                CmdImportLog.FreeConsoleFromProcess();
                // Errors are checked before failed commands; with 2 errors and 1 failed command,
                // the exception reports the 2 errors.
                if (result.ErrorsCount > 0)
                {
                    throw new Exception($"The process ended with {result.ErrorsCount} errors. " +
                        $"Please see the log ({CmdImportLog.FilePath}) on the Agent machine.");
                }

                if (result.FailedCommandsCount > 0)
                {
                    throw new Exception($"The process ended with {result.FailedCommandsCount} failed commands. " +
                        $"Please see the log ({CmdImportLog.FilePath}) on the Agent machine.");
                }
            }
        }

        public static void ProcessCmdCall(string brivitroFilePath)
        {
            if (!File.Exists(brivitroFilePath))
            {
                CmdImportLog.Write("Brivitro command line scripts file: \"" + brivitroFilePath + "\" does not exist.");
                CmdImportLog.FreeConsoleFromProcess();
                // Exit code -2 means the scripts file is missing; -3 below means it could not be
                // parsed.
                Environment.Exit(-2);
                return;
            }
            Exception xmlException = null;
            var commands = BrivitroCommandsBase.GetCommands(brivitroFilePath, out xmlException);
            if (commands == null)
            {
                CmdImportLog.Write("Brivitro command line scripts file: \"" + brivitroFilePath + "\" is not valid.");
                if(xmlException != null)
                {
                    CmdImportLog.WriteSimple("Details:", xmlException.ToString());
                }
                CmdImportLog.FreeConsoleFromProcess();
                Environment.Exit(-3);
                return;
            }

            var result = ProcessCmdCall(commands);
            CmdImportLog.FreeConsoleFromProcess();
            // The exit code is the failed-command count: 0 when every command succeeds, 3 when
            // three fail.
            Environment.Exit(result.FailedCommandsCount);
        }

        public static CommandsProcessor.CommandsProcessorResult ProcessCmdCall(BrivitroCommandsBase commands)
        {
            // SetupStaticData resolves from BrivitroDesktopController.Container, so
            // RegisterServices must have run first.
            SetupStaticData();
            // The login backup is taken here, before SetupLoginInfoAndLicense replaces
            // LastConnectionInfo.LoginInfo.
            SetupForCmdImport();

            SetupLoginInfoAndLicense();
            var processor = new CommandsProcessor();
            processor.PrepareLog(commands);
            // When the processor prepares its own log, it replaces the static log, so later writes
            // and the file path in scheduler messages refer to it.
            if (processor.Log != null)
            {
                CmdImportLog = processor.Log;
            }

            processor.UpdateCommandsFilters(commands);
            // Blocking on Result makes processing synchronous; an exception thrown inside the task
            // surfaces wrapped in an AggregateException.
            var result = processor.ProcessCommandsAsync(commands, new NoHandlingHandler()).Result;

            RestoreLoginInfoBackup();

            return result;
        }

        public static void SetupForCmdImport()
        {
            GeneralHandlingSupport.OverrideHandlingMethod = HandlingMethodEnumeration.HandlingMethod.ShowErrorMessageBoxException;
            ConnectorsVersion.LoadFromXML();

            // Reads login info from the configuration path of the current major version, to be
            // restored after processing.
            LoginInfoBackup = new LoginInfo(ConfigurationFileHelper.GetConfPath(ProgramVersion.Major));
        }

        public static void SetupLoginInfoAndLicense()
        {
            LastConnectionInfo.LoginInfo = new LoginInfo(false);
            // The repository timeout from the new login info becomes the command timeout.
            Brivitro.Data.Tools.CommandsTimeout.Timeout = LastConnectionInfo.LoginInfo.RepositoryTimeout;

            var licenseFileData = LicenseHelper.CreateLicenseForCmdImport();
            // Only the first license's model is saved, or null when the list is empty.
            LicenseFileDataHelper.Save(licenseFileData.LicenseFile, licenseFileData.Licenses.FirstOrDefault()?.FileLicenseModel);
        }

        public static void SetupStaticData()
        {
            StaticData.IsCmdImport = true;
            StaticData.UnitOfWork = BrivitroDesktopController.Container.Resolve<IUnitOfWork>();
            StaticData.ConcurrentUnitOfWorkFactory = BrivitroDesktopController.Container.Resolve<IConcurrentUnitOfWorkFactory>();
        }

        public static void RestoreLoginInfoBackup()
        {
            ConfigurationFileHelper.SetLicenseInfo(LoginInfoBackup);
        }
    }
}
