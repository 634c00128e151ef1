/*
 * Starts the scheduler agent as an ASP.NET Core host that can run as a Windows service and runs
 * Hangfire jobs against a SQL Server repository. Run takes the connection string from its argument
 * or from the "Agent" section of agentSettings.json, decrypts it, registers Hangfire storage, two
 * Hangfire servers and Serilog file logging, picks a localhost port, and then builds the app.
 * After the build it hands the Autofac root to Hangfire and a shared controller, fills the static
 * repository state, checks the licence and repository version, and refuses to start while another
 * agent is active. Startup errors are printed to the attached console and rethrown.
 */
using Autofac.Extensions.DependencyInjection;
using Hangfire;
using Hangfire.SqlServer;
using Serilog;
using Serilog.Events;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CommandLine.Tools;
using Brivitro.Model.Tools;
using Brivitro.Scheduler;
using Brivitro.Settings.Cryptography;
using Brivitro.App.Scheduler;
using Brivitro.App.Scheduler.Filters;
using Brivitro.Settings.Configuration;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Autofac;
using Microsoft.AspNetCore.Routing;
using Brivitro.App.StewardHub.Services;
using Brivitro.Data.Commands.Enums;

namespace Brivitro.App
{
    public static class SchedulerAgentStartup
    {
        /// <summary>
        /// The console is freed on both success and failure, so the process can go on running
        /// detached from it.
        /// </summary>
        public static void Run(string connectionString = null)
        {
            ConsoleHelper consoleHelper = new ConsoleHelper();
            try
            {
                consoleHelper.AttachConsoleToProcess();

                Console.WriteLine($"\nStarting Brivitro Agent...\n");

                var executablePath = Process.GetCurrentProcess().MainModule?.FileName;
                if (executablePath == null)
                    throw new InvalidOperationException();
                // Setting the working directory before CreateBuilder makes the content root the
                // executable's folder, and with it the folder where the relative
                // agentSettings.json is looked up, whatever folder the process was launched from.
                Environment.CurrentDirectory = Path.GetDirectoryName(executablePath) ?? string.Empty;
                var builder = WebApplication.CreateBuilder();
                builder.Host
                       .UseServiceProviderFactory(new AutofacServiceProviderFactory())
                       .ConfigureContainer<ContainerBuilder>(containerBuilder => { containerBuilder.RegisterModule(new AutofacModule()); });

                builder.Services.AddWindowsService(services =>
                {
                    services.ServiceName = "Brivitro Agent";
                });

                // Passing a connection string makes agentSettings.json optional and overrides its
                // ConnectionStringHashed value. Without one, the file is required and must supply
                // that value.
                var agentSettingsOptional = !string.IsNullOrWhiteSpace(connectionString);
                var agentSettings = builder.ConfigureSettings(agentSettingsOptional);
                if (!agentSettingsOptional)
                    connectionString = agentSettings.ConnectionStringHashed;

                if (string.IsNullOrWhiteSpace(connectionString))
                    throw new Exception("Invalid JSON settings file. Connection string is not provided.");

                // The decryption result decides how the string is read. A string passed in is used
                // decrypted when it decrypts to something non-empty and is otherwise kept as
                // given. A string from the settings file must decrypt, so an empty result there
                // fails the check below.
                var decryptedConnectionString = SimpleAES.GetDecrypted(connectionString);
                
                if (agentSettingsOptional &&  !string.IsNullOrWhiteSpace(decryptedConnectionString))
                {
                    connectionString = decryptedConnectionString; 
                }
                else if (!agentSettingsOptional)
                {
                    connectionString = (decryptedConnectionString);
                }

                if (string.IsNullOrWhiteSpace(connectionString))
                    throw new Exception("Invalid JSON settings file. Connection string is not hashed.");

                // Comparing the nullable Port with 0 gives false when the settings are missing or
                // Port is 0. Only an explicit port also turns on the /scheduler dashboard and the
                // root redirect below.
                var changedPort = agentSettings?.Port > 0;

                builder.AddHangfire(connectionString);
                builder.AddLogging();

                if (changedPort)
                {
                    if (agentSettings.Port > 65535)
                    {
                        throw new Exception($"Invalid settings file. Port {agentSettings.Port} is too high (maximum is 65535).");
                    }

                    if (PortInUse(agentSettings.Port))
                    {
                        throw new Exception($"Invalid settings file. Port {agentSettings.Port} is already in use.");
                    }

                    builder.WebHost.UseUrls($"http://localhost:{agentSettings.Port}");
                }
                else
                {
                    // Without a configured port, the first free port from 5000 upward is used. For
                    // example, with 5000 and 5001 already listening, the loop stops at 5002.
                    var port = 5000;
                    while (PortInUse(port) && port <= 65535)
                    {
                        port++;
                    }

                    builder.WebHost.UseUrls($"http://localhost:{port}");
                }

                var app = builder.Build();

                // Hangfire resolves job classes from the same Autofac root the web host built, so
                // jobs see the AutofacModule registrations. The root is also shared through
                // BrivitroDesktopController.Container.
                ILifetimeScope autofacContainer = app.Services.GetAutofacRoot();
                BrivitroDesktopController.Container = autofacContainer;
                GlobalConfiguration.Configuration.UseAutofacActivator(autofacContainer);
                if (changedPort)
                {
                    app.UseHangfireDashboard("/scheduler", new DashboardOptions
                        {
                            DarkModeEnabled = true,
                            DashboardTitle = "Brivitro Scheduler Dashboard",
                        }
                    );

                    app.MapGet("/", context =>
                    {
                        // Redirect to the desired page
                        context.Response.Redirect("/scheduler");
                        return Task.CompletedTask;
                    });
                }

                // This runs after Build because it resolves the unit of work and mapper from
                // app.Services. The active-agent check that follows relies on the repository state
                // it sets up.
                app.ConfigureApplication(connectionString);
                IsAgentAlreadyRunning(app);

                Console.WriteLine($"Brivitro Agent started successfully.\n");
                Console.WriteLine($"You can close the console, the process will still run in the background.");
                // The console is released before the blocking app.Run, so closing the console
                // window leaves the host running.
                consoleHelper.FreeConsoleFromProcess();
                app.Run();
            }
            catch (Exception e)
            {
                Console.WriteLine("Error while starting Brivitro Agent:");
                Console.WriteLine(e.Message);
                consoleHelper.FreeConsoleFromProcess();
                throw;
            }
        }

        /// <summary>
        /// Only active TCP listeners on any local address count, so a port used by a connection
        /// that is not listening is treated as free.
        /// </summary>
        private static bool PortInUse(int port)
        {
            return IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(endPoint => endPoint.Port == port);
        }

        private static AgentSettings ConfigureSettings(this WebApplicationBuilder builder, bool agentSettingsOptional)
        {
            // Later sources override earlier ones: the environment-specific file overrides
            // agentSettings.json, and environment variables override both. COMPUTERNAME, used in
            // the server names, also arrives through the environment variables. The method returns
            // null when there is no "Agent" section.
            builder.Configuration.AddJsonFile("agentSettings.json", optional: agentSettingsOptional, reloadOnChange: true)
                .AddJsonFile("agentSettings." + builder.Environment.EnvironmentName + ".json", optional: true, reloadOnChange: true)
                .AddEnvironmentVariables();

            return builder.Configuration.GetSection("Agent").Get<AgentSettings>();
        }

        private static void ConfigureApplication(this IHost app, string connectionString)
        {
            CmdImportController.SetupLoginInfoAndLicense();
            // The agent runs commands files only; without a verified licence it stops before the repository.
            if (StaticData.License?.IsValid != true)
                throw new UnauthorizedAccessException(Helpers.Licenses.LicenseHelper.CmdImportLicenseRefusedMessage);
            StaticData.Initialize(DatabaseType.SqlServer, connectionString, new ConsoleMessageBoxProvider());
            StaticData.BrivitroConnectionDetails = new Tools.ConnectionDetails(connectionString);
            // These are resolved from the built container, so static callers share the host's unit
            // of work, unit-of-work factory and mapper configuration.
            StaticData.UnitOfWork = (Data.MetadataServer.IUnitOfWork)app.Services.GetService(typeof(Data.MetadataServer.IUnitOfWork));
            StaticData.ConcurrentUnitOfWorkFactory = (Data.MetadataServer.IConcurrentUnitOfWorkFactory)app.Services.GetService(typeof(Data.MetadataServer.IConcurrentUnitOfWorkFactory));
            StaticData.MapperConfiguration = ((AutoMapper.IMapper)app.Services.GetService(typeof(AutoMapper.IMapper))).ConfigurationProvider;

            // The version check runs last, after the static data and resolved services are in
            // place. It throws its own message when the repository does not match this program's
            // major, minor and build.
            var licenseChecker = StaticData.LicenseHelper;
            if (!licenseChecker.CheckRepositoryVersion(ProgramVersion.Major, ProgramVersion.Minor, ProgramVersion.Build, out var configurationErrorMessage, out _))
                throw new Exception(configurationErrorMessage);
        }

        private static void AddHangfire(this WebApplicationBuilder builder, string connectionString)
        {
            builder.Services.AddHangfire((provider, config) =>
            {
                // Hangfire tables live in the Scheduler schema of the repository database.
                // Finished jobs are kept for 3650 days, about ten years, before they expire.
                config.UseSqlServerStorage(connectionString, new SqlServerStorageOptions
                      {
                          SchemaName = "Scheduler"
                      })
                      .WithJobExpirationTimeout(TimeSpan.FromDays(3650));
                // The filter receives the tracking service and logger from the provider when
                // Hangfire is configured, and either one is null if it is not registered.
                config.UseFilter(new TaskLogFilter(provider.GetService(typeof(ISchedulerTrackingService)) as ISchedulerTrackingService, provider.GetService(typeof(ILogger)) as ILogger));
            });
            // Two servers share the storage. This one works the default queue with a single
            // worker, so ordinary jobs run one at a time. The next one listens only on "priority"
            // with Hangfire's default worker count, so priority jobs do not wait behind ordinary
            // ones. Both names combine the machine name with the program version, and the second
            // adds a "-priority" suffix.
            builder.Services.AddHangfireServer(options =>
            {
                options.WorkerCount = 1;
                options.ServerName = builder.Configuration["COMPUTERNAME"] + ":" + $"{ProgramVersion.VersionWithBuildAndDate}";
            });
            builder.Services.AddHangfireServer(options =>
            {
                options.ServerName = builder.Configuration["COMPUTERNAME"] + "-priority:" + $"{ProgramVersion.VersionWithBuildAndDate}";
                options.Queues = new[] { "priority" };
            });
        }

        private static void AddLogging(this WebApplicationBuilder builder)
        {
            // Each day's log goes to one file in the scheduler log folder, and the base name
            // carries the date of startup. Files roll at 10 × 1024 × 1024 = 10,485,760 bytes or at
            // the day change, and only the newest 31 are kept. The sink accepts Verbose, but the
            // minimum level drops everything below Information.
            builder.Host.UseSerilog((_, configuration) => configuration.WriteTo.File(
                                        Path.Combine(ParserHelper.ParseFolder(SchedulerConfigurator.SchedulerLogDirPath), $"log_{DateTime.Today:dd-MM-yyyy}.txt"),
                                        LogEventLevel.Verbose,
                                        "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                                        fileSizeLimitBytes: 10L * 1024 * 1024,
                                        rollingInterval: RollingInterval.Day,
                                        rollOnFileSizeLimit: true,
                                        retainedFileTimeLimit: null,
                                        retainedFileCountLimit: 31).MinimumLevel.Information());
        }

        /// <summary>
        /// Throws ActiveAgentAlreadyExistsException carrying the first repository agent whose
        /// status is Active, so a second agent stops before app.Run. With no active agent it
        /// returns normally.
        /// </summary>
        private static void IsAgentAlreadyRunning(IHost app)
        {
            var trackingService = app.Services.GetService(typeof(ISchedulerHangfireRepository)) as ISchedulerHangfireRepository;
            var currentAgent = trackingService.GetAgents().FirstOrDefault(a => a.Status == Brivitro.Scheduler.Enums.AgentStatus.Active);
            if (currentAgent != null)
            {
                throw new ActiveAgentAlreadyExistsException(currentAgent);
            }
        }
    }
}
