/*
 * Defines the exit codes the installer process reports, and a lookup from each failure code to a
 * readable message.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.SQLServerExpressInstaller.Data
{
    public static class InstallationExitCodes
    {
        public const Int32 SUCCESS = 0;

        public const Int32 INSTALLATOR_NOT_DOWNLOADED = 1;
        public const Int32 INSTALLATOR_FILE_NOT_DOWNLOADED = 2;
        public const Int32 INSTALLER_NOT_EXTRACTED = 3;
        public const Int32 INSTALLATION_PATH_DIRECTORY_NOT_CREATED = 4;
        public const Int32 CONFIG_NOT_CREATED = 5;
        public const Int32 SERVER_NOT_INSTALLED = 6;
        public const Int32 MISSING_ARGUMENTS = 7;
        public const Int32 LICENSE_NOT_ACCEPTED = 8;
        public const Int32 INVALID_ARGUMENTS = 9;

        public const Int32 TIMEOUT_OCCURED = 10;

        /// <summary>
        /// Keys are the literal values 1 to 9 of the failure constants above. SUCCESS and
        /// TIMEOUT_OCCURED have no entry, so TryGetValue returns false for them and the indexer
        /// throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<Int32, String> ExitCodes { get; } = new Dictionary<Int32, String>()
        {
            { 1 , "Could not download the installer." },
            { 2 , "Could not download the installer file." },
            { 3 , "Could not extract the installer." },
            { 4 , "Could not create the directory of installation path." },
            { 5 , "Could not create the configuration file." },
            { 6 , "Could not install the server." },
            { 7 , "No arguments passed to the installer."},
            { 8 , "License was not accepted."},
            { 9 , "Arguments passed to the installer were invalid."},
        };
    }
}
