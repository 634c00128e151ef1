/*
 * Root brivitro command, listing the create, upgrade and cs groups as subcommands; called alone it
 * does nothing and returns exit code 0.
 */
using McMaster.Extensions.CommandLineUtils;
using Brivitro.CLI.CommandLines.Base;
using Brivitro.CLI.CommandLines.ConnectionString;
using Brivitro.CLI.CommandLines.Repository;

namespace Brivitro.CLI.Services
{
    [Command(Name = "brivitro")]
    [Subcommand(
        typeof(CreateRepositoryCMD),
        typeof(UpgradeRepositoryCMD),
        typeof(ConnectionStringCLICommand)
    )]
    public class BrivitroCLI : BaseCMD
    {
        public Task<int> OnExecute(CommandLineApplication app)
        {
            return Task.FromResult(0);
        }
    }
}
