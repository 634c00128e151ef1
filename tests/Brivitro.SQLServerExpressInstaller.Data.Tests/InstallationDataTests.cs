/*
 * Checks how the default SQL Server folder is derived: it goes under the folder named by the
 * ProgramW6432 variable, or, when that variable is removed, under the root of the entry assembly's
 * drive.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Brivitro.SQLServerExpressInstaller.Data.Tests
{
    public class InstallationDataTests
    {
        [Fact]
        public void DefaultInstallationPath_IsUnderProgramFiles()
        {
            var programFiles = Directory.CreateTempSubdirectory("programfiles-").FullName;
            // Environment variables are process-wide, so the earlier value is saved here and
            // restored in finally for the other tests.
            var previous = Environment.GetEnvironmentVariable("ProgramW6432");
            Environment.SetEnvironmentVariable("ProgramW6432", programFiles);
            try
            {
                Assert.Equal(Path.Combine(programFiles, "Microsoft SQL Server"), InstallationData.GetDefaultInstallationPath());
            }
            finally
            {
                Environment.SetEnvironmentVariable("ProgramW6432", previous);
                // A plain, non-recursive delete works because nothing was written into the folder.
                Directory.Delete(programFiles);
            }
        }

        [Fact]
        public void DefaultInstallationPath_FallsBackToTheDriveOfTheProgram_WithoutProgramFiles()
        {
            var previous = Environment.GetEnvironmentVariable("ProgramW6432");
            Environment.SetEnvironmentVariable("ProgramW6432", null);
            try
            {
                // For example, an entry assembly at C:\app\host.dll gives the root C:\ and the
                // expected path C:\Microsoft SQL Server.
                var root = Path.GetPathRoot(Assembly.GetEntryAssembly().Location);
                Assert.Equal(Path.Combine(root, "Microsoft SQL Server"), InstallationData.GetDefaultInstallationPath());
            }
            finally
            {
                Environment.SetEnvironmentVariable("ProgramW6432", previous);
            }
        }
    }
}
