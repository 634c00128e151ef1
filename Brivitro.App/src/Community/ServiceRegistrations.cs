/*
 * Registers the following service with Autofac under every interface it implements, with one
 * instance per lifetime scope.
 */
using Autofac;
using Brivitro.App.Community.Services;

namespace Brivitro.App.Community
{
    public static class ServiceRegistrations
    {
        public static void RegisterCommunityServices(this ContainerBuilder builder)
        {
            builder.RegisterType<FollowingService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
        }
    }
}
