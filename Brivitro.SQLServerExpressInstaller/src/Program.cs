/*
 * Runs an unattended local SQL Server Express installation as a fixed chain of steps: parse and
 * decrypt the command-line arguments, download a bootstrapper, use it to download the Express
 * package, extract it, show its license, create the data folder, write a configuration file from
 * an embedded resource and run setup. Each step catches its own exceptions, logs the message and
 * ends the process through Exit with its own code from 1 to 9, so a step only runs once every
 * earlier one has succeeded. The parsed arguments reach later steps through static fields, and all
 * messages go to a timestamped log file in InstallationData.ConfigFolder.
 */
using Brivitro.Settings.Cryptography;
using Brivitro.SQLServerExpressInstaller.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.SQLServerExpressInstaller
{
    class Program
    {
        private static readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        private const string SQL_SERVER_CONFIG_NAME = "SQLServerConfig.ini";
        private const string SQL_SERVER_CONFIG_PATH = "Brivitro.SQLServerExpressInstaller." + SQL_SERVER_CONFIG_NAME;
        /// <summary>
        /// These four fields stay null until PrepareArguments fills them; the later steps read them
        /// from here instead of taking parameters.
        /// </summary>
        private static string serverName = null;
        private static string installationPath = null;
        private static string adminPassword = null;
        private static string logPath = null;

        private static CancellationToken CancellationToken
        {
            get
            {
                return cancellationTokenSource.Token;
            }
        }
        /// <summary>
        /// Builds the path on first use and keeps it, so one run writes to one file whose name
        /// carries the start time as yyyyMMdd_HHmmss.
        /// </summary>
        private static string LogPath
        {
            get
            {
                if (logPath == null)
                {
                    var currentDate = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                    logPath = Path.Combine(InstallationData.ConfigFolder, $"LocalServerInstallation_Log_{currentDate}.dat");
                    // Reading LogPath here does not recurse again, because logPath was assigned on
                    // the line above; this header has no leading newline, and each later Log call
                    // adds one.
                    File.AppendAllText(LogPath, "Local server installation: started");
                }
                return logPath;
            }
        }

        static void Main()
        {
            MonoWinForms.Init();

            Log("Preparing arguments: start");

            PrepareArguments();

            Log("Downloading SQL2019-SSEI-Expr.exe: start");

            var downloadedInstallatorPath = DownloadInstallator();

            Log("Downloading SQLEXPR_x64_ENU.exe: start");

            // The argument is the bootstrapper just downloaded; it fetches SQLEXPR_x64_ENU.exe
            // into ConfigFolder.
            var downloadedInstallerPath = DownloadInstaller(downloadedInstallatorPath);

            Log("Extracting SQLEXPR_x64_ENU.exe: start");
            string extractedInstallerDirectory; 
            string setupExePath; 

            ExtractInstaller(downloadedInstallerPath, out extractedInstallerDirectory, out setupExePath);

            Log("Showing license: start");
            ShowLicense(extractedInstallerDirectory);
            
            Log("Installation folder creation: start");

            CreateInstallationFolder();

            Log("Configuration file creation: start");

            var sqlServerConfigPath = CreateConfigFile();

            Log("Local server installation: start");

            // The setup exit code is not checked here; it is logged and becomes the process exit
            // code at the end.
            var exitCode = InstallLocalServer(setupExePath, sqlServerConfigPath);

            // All deletions share one try, so the first failing one skips the rest, and a cleanup
            // failure is only logged without changing the exit code.
            try
            {
                Log("Cleaning after installation: start");

                File.Delete(downloadedInstallatorPath);
                Log($"File deleted: SQL2019-SSEI-Expr.exe");

                File.Delete(downloadedInstallerPath);
                Log($"File deleted: SQLEXPR_x64_ENU.exe");

                File.Delete(sqlServerConfigPath);
                Log($"File deleted: SQLServerConfig.ini");

                Directory.Delete(extractedInstallerDirectory, true);
                Log($"Folder deleted: SQLEXPR_x64_ENU");
            }
            catch (Exception exception)
            {
                Log(exception.Message);
            }

            try
            {
                // Creates an empty finished marker; Exit then overwrites it with the exit code.
                File.Create(InstallationData.ProcessFinishedFile).Dispose();
            }
            catch (Exception exception)
            {
                Log(exception.Message);
            }

            Log($"Installation completed: {exitCode}");

            Exit(exitCode);
        }

        /// <summary>
        /// Prepends a newline so each message lands on its own line after the header.
        /// </summary>
        public static void Log(string info)
        {
            File.AppendAllText(LogPath, Environment.NewLine + info);
        }

        /// <summary>
        /// Setup gets the embedded configuration file plus the parsed folder, instance name and
        /// decrypted password, each quoted, e.g. /INSTANCENAME="SQLEXPRESS".
        /// </summary>
        private static int InstallLocalServer(string setupExePath, string sqlServerConfigPath)
        {
            try
            {
                string[] serverInstallParameters = new string[]
                {
                    $"/CONFIGURATIONFILE=\"{sqlServerConfigPath}\"",
                    $"/IACCEPTSQLSERVERLICENSETERMS",
                    $"/HIDECONSOLE",
                    $"/INSTALLSQLDATADIR=\"{installationPath}\"",
                    $"/INSTANCENAME=\"{serverName}\"",
                    $"/SAPWD=\"{adminPassword}\""
                };
                int exitCode = ExeInstallService.InstallAsExe(setupExePath, serverInstallParameters);
                Log($"Local server installed: {exitCode}");
                return exitCode;
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                Exit(6);
                // Environment.Exit does not return, so this line only satisfies the compiler's
                // need for a return value on every path.
                return 6;
            }
        }

        /// <summary>
        /// Copies the embedded SQLServerConfig.ini, looked up under the namespace-prefixed resource
        /// name, into ConfigFolder and returns its path. When the resource is not found the stream
        /// is null, the copy is skipped and the file is created empty.
        /// </summary>
        private static string CreateConfigFile()
        {
            string pathToConfigFile = string.Empty;
            try
            {
                var executingAssembly = Assembly.GetExecutingAssembly();
                pathToConfigFile = Path.Combine(InstallationData.ConfigFolder, SQL_SERVER_CONFIG_NAME);

                // The SQLServerConfig.ini is a basic file
                // If you need to change something then modify the file.
                using (var stream = executingAssembly.GetManifestResourceStream(SQL_SERVER_CONFIG_PATH))
                {
                    var configFile = File.Create(pathToConfigFile);

                    if (stream != null)
                        stream.Seek(0, SeekOrigin.Begin);

                    stream?.CopyTo(configFile);

                    // Closing flushes and releases the file before the existence check and before
                    // setup opens it.
                    configFile.Close();

                    if (!File.Exists(pathToConfigFile))
                    {
                        throw new FileNotFoundException();
                    }
                    Log("Configuration file created: " + pathToConfigFile);
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                Exit(5);
            }
            return pathToConfigFile;
        }

        /// <summary>
        /// Records the code in the finished file before ending the process, so whatever watches
        /// that file can read how the run ended.
        /// </summary>
        private static void Exit(int exitCode)
        {
            File.WriteAllText(InstallationData.ProcessFinishedFile, exitCode.ToString());
            Environment.Exit(exitCode);
        }

        private static void CreateInstallationFolder()
        {
            try
            {
                Directory.CreateDirectory(installationPath);
                Log("Installation folder created: " + installationPath);
            }
            catch (Exception exception)
            { 
                Log(exception.Message);
                Exit(4);
            }
        }

        /// <summary>
        /// Any dialog result other than OK, such as closing the window, counts as refusal and ends
        /// the run with code 8.
        /// </summary>
        private static void ShowLicense(string extractedInstallerDirectory)
        {
            try
            {
                using (var licenseFormDialog = new LicenseForm(extractedInstallerDirectory))
                {
                    licenseFormDialog.TopMost = true;
                    if (licenseFormDialog.ShowDialog() != DialogResult.OK)
                    {
                        throw new Exception();
                    }
                }
            }
            catch (Exception exception)
            { 
                Log(exception.Message);
                Exit(8);
            }
            Log("License accepted");
        }

        /// <summary>
        /// Turns an extraction failure, or a missing SETUP.exe at the root of the extracted folder,
        /// into exit code 3.
        /// </summary>
        private static void ExtractInstaller(string downloadedFilePath, out string extractedInstallerDirectory, out string setupExePath)
        {
            extractedInstallerDirectory = string.Empty;
            setupExePath = string.Empty;
            try
            {
                extractedInstallerDirectory = ExtractInstaller(downloadedFilePath);

                setupExePath = Path.Combine(extractedInstallerDirectory, "SETUP.exe");
                if (!File.Exists(setupExePath))
                {
                    throw new FileNotFoundException();
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                Exit(3);
            }
        }

        /// <summary>
        /// The parameter holds the bootstrapper path. It runs in download mode with English core
        /// media into ConfigFolder; a non-zero exit code or a missing SQLEXPR_x64_ENU.exe ends the
        /// run with code 2.
        /// </summary>
        private static string DownloadInstaller(string downloadedInstallerPath)
        {
            string fullPathToDownloadedInstaller = string.Empty;

            try
            {
                string[] parameters = new[]
                {
                    $"/ACTION=Download",
                    $"/LANGUAGE=en-US",
                    $"/MEDIAPATH=\"{InstallationData.ConfigFolder}\"",
                    $"/MEDIATYPE=Core",
                    $"/QUIET",
                };
                var exitCode = ExeInstallService.InstallAsExe(downloadedInstallerPath, parameters);
                if (exitCode != 0)
                {
                    throw new Exception();
                }

                fullPathToDownloadedInstaller = Path.Combine(InstallationData.ConfigFolder, "SQLEXPR_x64_ENU.exe");

                if (!File.Exists(fullPathToDownloadedInstaller))
                {
                    throw new FileNotFoundException();
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                Exit(2);
            }

            Log("Installer downloaded: " + fullPathToDownloadedInstaller);
            return fullPathToDownloadedInstaller;
        }

        /// <summary>
        /// Blocks on the async download; Task.Result wraps a failure in an AggregateException, so
        /// the logged message is that wrapper's.
        /// </summary>
        private static string DownloadInstallator()
        {
            var installatorFilePath = string.Empty;
            try
            {
                installatorFilePath = DownloadInstallatorAsync().Result;
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                Exit(1);
            }
            return installatorFilePath;
        }

        /// <summary>
        /// GetCommandLineArgs includes the program path as its first element, so fewer than three
        /// entries means fewer than two real arguments and ends the run with code 7.
        /// </summary>
        private static void PrepareArguments()
        {
            try
            {
                var args = Environment.GetCommandLineArgs().ToList();

                // check if arguments are correct
                if (args.Count < 3)
                {
                    Exit(7);
                }

                // get installation path and server name
                installationPath = (args.FirstOrDefault(x => x.StartsWith("/INSTALLPATH="))
                    ?? string.Empty).Replace("/INSTALLPATH=", "").Trim('"');

                Log("Installation path parsed: " + installationPath);

                serverName = (args.FirstOrDefault(x => x.StartsWith("/INSTANCENAME="))
                    ?? string.Empty).Replace("/INSTANCENAME=", "").Trim('"');

                Log("Server name parsed: " + serverName);

                var encryptedPassword = args.FirstOrDefault(x => x.StartsWith("/SAPWD=")) ?? string.Empty;

                adminPassword = encryptedPassword.Replace("/SAPWD=", "").Trim('"');

                Log("Password parsed");

                // Decryption runs before the emptiness check, so an undecryptable value fails here
                // and also exits with code 9.
                adminPassword = SimpleAES.GetDecrypted(adminPassword);

                Log("Password decrypted");

                // The password check looks at the raw argument, not at the decrypted value.
                if (string.IsNullOrEmpty(installationPath) ||
                   string.IsNullOrEmpty(serverName) ||
                   string.IsNullOrEmpty(encryptedPassword))
                {
                    throw new Exception();
                }

                // Later steps download, extract and write the log into this folder, so it must
                // exist before them.
                Directory.CreateDirectory(InstallationData.ConfigFolder);

                if (File.Exists(InstallationData.ProcessFinishedFile))
                {
                    // If file exists it means that the process finished.
                    // After the process is initialized, an existing file means that the process ended on error.
                    File.Delete(InstallationData.ProcessFinishedFile);
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message);
                Exit(9);
            }
        }

        /// <summary>
        /// Tries each URL in Links.DownloadSSEIUrls in order and returns the saved path of the
        /// first that succeeds, naming the file after the URL's last segment. Each failure is
        /// logged and kept, and the last one is rethrown after the loop; with no URLs the initial
        /// exception is thrown.
        /// </summary>
        private static async Task<string> DownloadInstallatorAsync()
        {
            var lastException = new Exception("The download URL wasn't specified.");
            using (var client = new HttpClient())
            {
                // Each request may take up to five minutes before the client gives up on it.
                client.Timeout = TimeSpan.FromMinutes(5);
                foreach (var downloadSsei in Links.DownloadSSEIUrls)
                {
                    try
                    {
                        var fileName = Path.GetFileName(downloadSsei);
                        var filePath = Path.Combine(InstallationData.ConfigFolder, fileName);
                        using (var sourceStream = client.GetStreamAsync(downloadSsei))
                        {
                            using (var fs = new FileStream(filePath, FileMode.OpenOrCreate))
                            {
                                await client.DownloadAsync(downloadSsei, fs, CancellationToken);
                                Log($"SQL2019-SSEI-Expr.exe downloaded: " + filePath);
                                return filePath;
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        Log(exception.Message);
                        lastException = exception;
                    }
                }
                throw lastException;
            }
        }

        /// <summary>
        /// Extracts into a ConfigFolder subfolder named after the file without its extension, e.g.
        /// SQLEXPR_x64_ENU, and returns that folder.
        /// </summary>
        private static string ExtractInstaller(string zipExePath)
        {
            var zipFolderName = Path.GetFileNameWithoutExtension(zipExePath);
            var extractionPath = Path.Combine(InstallationData.ConfigFolder, zipFolderName );
            // Deleting a leftover folder first keeps files from an earlier run from mixing with
            // this extraction.
            if (Directory.Exists(extractionPath))
            {
                Directory.Delete(extractionPath, true);
                Log($"Existing folder {zipFolderName} deleted");
            }
            Directory.CreateDirectory(extractionPath);
            string[] extractParameters = new string[]
            {
                $"/x:\"{extractionPath}\"",
                $"/q"
            };
            // Passes /x: with the target folder and /q to the package, and treats any non-zero
            // exit code as failure.
            var exitCode = ExeInstallService.InstallAsExe(zipExePath, extractParameters);
            if (exitCode != 0)
            {
                throw new Exception("The installer could not be extracted.");
            }
            Log($"{zipFolderName} extracted: " + extractionPath);
            return extractionPath;
        }
    }
}
