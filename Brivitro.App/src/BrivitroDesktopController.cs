/*
 * Holds process-wide static state: a log and the Autofac container. RegisterServices builds the
 * container from AutofacModule and must run before any code resolves services from Container.
 */
using Autofac;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools.CommandLine.Tools;

namespace Brivitro.App
{
    public static class BrivitroDesktopController
    {
        public static Tools.CommandLine.Tools.Log Log { get; set; }

        public static ILifetimeScope Container { get; internal set; }

        public static void RegisterServices()
        {
            ContainerBuilder builder = new ContainerBuilder();
            builder.RegisterModule(new AutofacModule());
            Container = builder.Build();
        }
    }
}
