using Autofac;

namespace Brivitro.App.Permissions
{
    public static class ServiceRegistrations
    {
        /// <summary>
        /// The permission services are exposed only through their interfaces and shared within a
        /// lifetime scope.
        /// </summary>
        public static void RegisterPermissionsServices(this ContainerBuilder builder)
        {
            builder.RegisterType<PermissionsService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
            builder.RegisterType<RecalculationPermissionsService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
        }
    }
}
