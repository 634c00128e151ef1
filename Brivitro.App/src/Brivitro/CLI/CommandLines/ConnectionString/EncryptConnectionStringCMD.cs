/*
 * Encrypts a connection string given with --connectionString and prints the result, the form that
 * ConnectionStringReader and the get and decrypt commands decrypt again.
 */
using Brivitro.CLI.CommandLines.Base;
using Brivitro.Settings.Cryptography;
using McMaster.Extensions.CommandLineUtils;

namespace Brivitro.CLI.CommandLines.ConnectionString
{
    [Command("encrypt", Description = "Encrypt connection string")]
    public class EncryptConnectionStringCMD : CommandLine
    {
        [Option(CommandOptionType.SingleValue, LongName = "connectionString", ShortName = "cs", ShowInHelpText = true, Description = "Decrypted connection string. The value should be enclosed in double quotation marks.", ValueName = "")]
        public string ConnectionString { get; set; }

        public override void Run()
        {
            Console.WriteLine(SimpleAES.GetEncrypted(this.ConnectionString).ToString());
        }


    }
}
