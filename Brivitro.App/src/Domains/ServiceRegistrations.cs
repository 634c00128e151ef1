/*
 * Extension method that registers the five domain services with Autofac under every interface each
 * one implements. Each is registered as one instance per lifetime scope, so everything resolved
 * within a scope shares the same service instances.
 */
using Autofac;
using Brivitro.App.Domains.Services;

namespace Brivitro.App.Domains
{
    public static class ServiceRegistrations
    {
        public static void RegisterDomainServices(this ContainerBuilder builder)
        {
            builder.RegisterType<Services.DomainInsertingService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<DomainLinkingService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            // DomainAddingService therefore resolves both as IDomainAddingService and as
            // IContainerAddingService.
            builder.RegisterType<DomainAddingService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<DomainUpdatingService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<DomainDeletingService>().AsImplementedInterfaces().InstancePerLifetimeScope();
        }
    }
}
