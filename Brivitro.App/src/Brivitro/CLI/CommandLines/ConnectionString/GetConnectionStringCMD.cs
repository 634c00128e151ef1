/*
 * Shows the connection string saved in appsettings.json twice, as stored and decrypted. Before
 * printing, the decrypted text is parsed as a SQL Server connection string and any user ID and
 * password are blanked, so the printed version keeps server, database and other settings without
 * credentials. If parsing fails, a notice is printed and the decrypted text is shown unchanged.
 */
using Brivitro.CLI.CommandLines.Base;
using Brivitro.CLI.Interfaces;
using Brivitro.CLI.Tools;
using Brivitro.Settings.Cryptography;
using McMaster.Extensions.CommandLineUtils;
using Microsoft.Data.SqlClient;

namespace Brivitro.CLI.CommandLines.ConnectionString
{
    [Command("get", Description = "Get connection string")]
    public class GetConnectionStringCMD : CommandLine
    {
        private readonly IConnectionStringReader connectionStringReader;
        private string appSettingsPath;

        public GetConnectionStringCMD(IConnectionStringReader connectionStringReader)
        {
            this.connectionStringReader = connectionStringReader;
        }

        public override void Run()
        {
            appSettingsPath = InputHelper.GetAppsettingsDirectoryPath();
            var encriptedCS = connectionStringReader.GetConnectionString(appSettingsPath);
            var decriptedCS = SimpleAES.GetDecrypted(encriptedCS);
            try
            {
                // SqlConnectionStringBuilder throws on malformed text, which sends control to the
                // fallback below.
                var builder = new SqlConnectionStringBuilder(decriptedCS);
                if (!string.IsNullOrEmpty(builder.UserID))
                {
                    builder.UserID = string.Empty;
                }
                if (!string.IsNullOrEmpty(builder.Password))
                {
                    builder.Password = string.Empty;
                }
                WriteLine(encriptedCS, builder.ConnectionString);
            }
            catch (Exception)
            {
                Console.WriteLine("Invalid connection string.");
                WriteLine(encriptedCS, decriptedCS);
            }
        }

        /// <summary>
        /// The first argument is the stored value, the second the text to show as decrypted.
        /// </summary>
        private static void WriteLine(string connectionString, string decryptedCS)
        {
            Console.WriteLine("Encrypted: " + connectionString);
            Console.WriteLine("Decrypted: " + decryptedCS);
        }
    }
}
