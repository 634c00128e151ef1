/*
 * Starts the CLI on the generic .NET host: configuration is read from appsettings.json in the
 * directory InputHelper finds, services are registered, and the McMaster hosting extension parses
 * args and runs BrivitroCLI or the chosen subcommand, returning its exit code from Main. Command
 * constructors receive their dependencies from the services registered here.
 */
using McMaster.Extensions.CommandLineUtils;
using Brivitro.CLI.Properties;
using Brivitro.CLI.Services;
using Brivitro.MemoryCache.Tools;
using Brivitro.Repository;
using Brivitro.Repository.Services;
using Brivitro.Repository.Settings;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using Brivitro.CLI.Models;
using Newtonsoft.Json;
using Microsoft.Data.SqlClient;
using Brivitro.Repository.RepositoryAccess;
using Brivitro.CLI.Tools;
using Brivitro.MaterializedCacheRecalculator.Tools;
using Brivitro.CLI.Interfaces;

namespace Brivitro.CLI
{
    public class Program
    {
        public static async Task<int> Main(string[] args)
        {
            return await new HostBuilder()
                .ConfigureAppConfiguration((_, config) =>
                {
                    // When no settings directory is found the path becomes the relative
                    // appsettings.json; optional: true keeps a missing file from stopping startup.
                    string appSettingsPath = Path.Combine(InputHelper.GetAppsettingsDirectoryPath(), "appsettings.json");
                    config.AddJsonFile(appSettingsPath, optional: true, reloadOnChange: true);
                })
                .ConfigureServices((HostBuilderContext builder, IServiceCollection services) =>
                {
                    Brivitro.Repository.DependencyInjection.AddBrivitroRepository(services);
                    ServiceInstaller.InstallMaterializedCacheRecalculator(services);
                    ServicesInstaller.AddInMemoryCache(services);
                    services.AddScoped<IConnectionStringReader, ConnectionStringReader>();

                    // Binds the Migration section of the configuration to MigrationConfiguration
                    // for options consumers.
                    services.Configure<MigrationConfiguration>(builder.Configuration.GetSection("Migration"));
                })
                .RunCommandLineApplicationAsync<BrivitroCLI>(args);
        }
    }
}
