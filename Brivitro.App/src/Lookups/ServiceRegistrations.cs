/*
 * Autofac extension that registers LookupsService under each interface it implements, with one
 * instance per lifetime scope.
 */
using Autofac;

namespace Brivitro.App.Lookups
{
    public static class ServiceRegistrations
    {
        public static void RegisterLookupServices(this ContainerBuilder builder)
        {
            builder.RegisterType<LookupsService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
        }
    }
}
