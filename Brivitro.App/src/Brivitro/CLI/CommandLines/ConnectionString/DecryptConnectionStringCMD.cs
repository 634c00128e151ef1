/*
 * Prints the plain text of an encrypted connection string given with --connectionString or -cs,
 * using SimpleAES decryption.
 */
using Brivitro.CLI.CommandLines.Base;
using Brivitro.Settings.Cryptography;
using McMaster.Extensions.CommandLineUtils;

namespace Brivitro.CLI.CommandLines.ConnectionString
{
    [Command("decrypt", Description = "Decrypt connection string")]
    public class DecryptConnectionStringCMD : CommandLine
    {
        [Option(CommandOptionType.SingleValue, LongName = "connectionString", ShortName = "cs", ShowInHelpText = true, Description = "Encrypted connection string.", ValueName = "")]
        public string ConnectionString { get; set; }

        public override void Run()
        {
            // Errors from decryption reach the base OnExecute, which prints them and exits with 1.
            Console.WriteLine(SimpleAES.GetDecrypted(this.ConnectionString).ToString());
        }
    }
}
