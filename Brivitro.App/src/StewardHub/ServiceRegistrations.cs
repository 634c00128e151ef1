/*
 * Registers the steward hub services in an Autofac container as an extension on ContainerBuilder.
 * Each type is registered under all the interfaces it implements, with one instance shared per
 * lifetime scope.
 */
using Autofac;
using Brivitro.App.StewardHub.Services;

namespace Brivitro.App.StewardHub;

public static class ServiceRegistrations
{
    /// <summary>
    /// Must run before the container is built; the services are resolved through their interfaces,
    /// not by concrete type.
    /// </summary>
    public static void RegisterStewardHubServices(this ContainerBuilder builder)
    {
        // InstancePerLifetimeScope means each child scope gets its own instance, while resolves
        // within one scope share it.
        builder.RegisterType<StewardHubReloadService>()
            .AsImplementedInterfaces()
            .InstancePerLifetimeScope();

        builder.RegisterType<StewardHubService>()
            .AsImplementedInterfaces()
            .InstancePerLifetimeScope();

        builder.RegisterType<StewardHubSuggestionTrackingServiceProvider>()
            .AsImplementedInterfaces()
            .InstancePerLifetimeScope();

        builder.RegisterType<LookupsColumnsSuggestionsService>()
            .AsImplementedInterfaces()
            .InstancePerLifetimeScope();

        builder.RegisterType<LookupsTermsSuggestionsService>()
            .AsImplementedInterfaces()
            .InstancePerLifetimeScope();

        builder.RegisterType<SuggestedObjectRepositoryProvider>()
            .AsImplementedInterfaces()
            .InstancePerLifetimeScope();

        builder.RegisterType<TermSuggestionsService>()
            .AsImplementedInterfaces()
            .InstancePerLifetimeScope();
		
        builder.RegisterType<PrimaryKeysSuggestionsService>()
            .AsImplementedInterfaces()
            .InstancePerLifetimeScope();
    }
}
