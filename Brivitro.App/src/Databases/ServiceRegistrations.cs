/*
 * Extension method that registers five database services with an Autofac container, each shared
 * within a lifetime scope.
 */
using Autofac;
using Brivitro.App.Databases.Services;

namespace Brivitro.App.Databases
{
    public static class ServiceRegistrations
    {
        public static void RegisterDatabasesServices(this ContainerBuilder builder)
        {
            // AsImplementedInterfaces exposes each class only through its interfaces, so consumers
            // must resolve them by interface, not by concrete type.
            builder.RegisterType<DatabaseUpdateService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
            builder.RegisterType<DatabaseAddingService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
            builder.RegisterType<DatabaseDeletingService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
            builder.RegisterType<DatabasesService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
            // If two of these classes implement the same interface, Autofac resolves the one
            // registered last by default.
            builder.RegisterType<DatabaseCopyService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
        }
    }
}
