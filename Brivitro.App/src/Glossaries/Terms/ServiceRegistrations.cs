/*
 * Autofac extension that registers the four term services under all the interfaces they implement,
 * with one instance per lifetime scope.
 */
using Autofac;

namespace Brivitro.App.Glossaries.Terms
{
    public static class ServiceRegistrations
    {
        public static void RegisterTermsServices(this ContainerBuilder builder)
        {
            builder.RegisterType<TermsDeletingService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<TermsInsertingService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<TermsUpdatingService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<TermTypesService>().AsImplementedInterfaces().InstancePerLifetimeScope();
        }
    }
}
