/*
 * Holds the fixed file names, command-line switch prefixes and paths used to install SQL Server
 * Express, and works out a default install folder. That folder starts from the Program Files
 * folder matching the OS bitness. If that is unusable it falls back to the root of the running
 * program's drive, and if anything throws it falls back to C:/. The SQL Server folder name is then
 * appended.
 */
using System;
using System.IO;
using System.Reflection;

using Brivitro.ConfigurationFileHelperLibrary;

namespace Brivitro.SQLServerExpressInstaller.Data
{
    public static class InstallationData
    {
        public const string LICENSE_FILE_NAME = "LICENSE_EXPR.RTF";

        public const string DEFAULT_SERVER_NAME = "SQLEXPRESS";
        public const string DEFAULT_INSTANCE_NAME = "MSSQLSERVER";
        public const string DEFAULT_INSTALLATION_FOLDER_NAME = "Microsoft SQL Server";

        public const string SQL_EXPRESS_INSTALLATOR_FILE = "SQLEXPR_x64_ENU.exe";

        /// <summary>
        /// Each prefix ends in '=' so a value is appended directly, e.g. SERVER_NAME_ARGUMENT +
        /// "SQLEXPRESS" gives /INSTANCENAME=SQLEXPRESS.
        /// </summary>
        public const string INSTALLATION_PATH_ARGUMENT = "/INSTALLPATH=";
        public const string SERVER_NAME_ARGUMENT = "/INSTANCENAME=";
        public const string PASSWORD_ARGUMENT = "/SAPWD=";

        public static string ProcessFinishedFile => Path.Combine(ConfigFolder, PROCESS_FINISHED_FILE);
        public static string ConfigFolder => ConfigurationFileHelper.GetConfFolderPath();
        private const string PROCESS_FINISHED_FILE = "LOCAL_SERVER_INSTALLED_SUCCESSFULLY.DAT";

        public static string GetDefaultInstallationPath()
        {
            string driveLetter;
            try
            {
                string programFiles;
                string programFilesx86;
                try
                {
                    // An undefined variable is left as literal text rather than throwing, so that
                    // text fails the Directory.Exists check below and the entry-assembly fallback
                    // is used.
                    programFiles = Environment.ExpandEnvironmentVariables("%ProgramW6432%");
                    programFilesx86 = Environment.ExpandEnvironmentVariables("%ProgramFiles(x86)%");
                }
                catch
                {
                    programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                    programFilesx86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                }

                if (Environment.Is64BitOperatingSystem)
                {
                    driveLetter = programFiles;
                }
                else
                {
                    driveLetter = programFilesx86;
                }

                if (String.IsNullOrWhiteSpace(driveLetter) || !Directory.Exists(driveLetter))
                {
                    // Uses the root of the running program's path, e.g. C:\ for
                    // C:\Tools\setup.exe; a null entry assembly throws here and the outer catch
                    // supplies C:/.
                    driveLetter = Path.GetPathRoot(new System.IO.FileInfo(Assembly.GetEntryAssembly().Location).FullName);
                }
            }
            catch
            {
                driveLetter = "C:/";
            }

            return Path.Combine(driveLetter, DEFAULT_INSTALLATION_FOLDER_NAME);
        }
    }
}
