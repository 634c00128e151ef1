/*
 * Groups the connection string commands under cs, for example brivitro cs get; run without a
 * subcommand it does nothing and exits with 0.
 */
using McMaster.Extensions.CommandLineUtils;
using Brivitro.CLI.CommandLines.Base;

namespace Brivitro.CLI.CommandLines.ConnectionString
{
    [Command("cs", Description = "Connection string management")]
    [Subcommand(
        typeof(EncryptConnectionStringCMD),
        typeof(DecryptConnectionStringCMD),
        typeof(SetConnectionStringCMD),
        typeof(ClearConnectionStringCMD),
        typeof(GetConnectionStringCMD)
    )]
    public class ConnectionStringCLICommand : BaseCMD
    {
        public async Task<int> OnExecute(CommandLineApplication app)
        {
            return await Task.FromResult(0);
        }
    }
}
