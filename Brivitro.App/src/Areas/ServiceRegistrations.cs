/*
 * Registers three area services with Autofac under the interfaces each one implements, so
 * resolving any of those interfaces returns one shared instance per lifetime scope.
 */
using Autofac;
using Brivitro.App.Areas.Services;

namespace Brivitro.App.Areas {
    public static class ServiceRegistrations {
        public static void RegisterAreaServices(this ContainerBuilder builder) {

            builder.RegisterType<AreaDeletingService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
            builder.RegisterType<AreaLinkingService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
            builder.RegisterType<LinkedObjectsService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
        }
    }
}
