using Autofac;

namespace Brivitro.App.AIEngines.Services
{
    public static class ServiceRegistrations
    {
        /// <summary>
        /// The AI description service is exposed only through its interface and shared within a
        /// lifetime scope.
        /// </summary>
        public static void RegisterAIEnginesServices(this ContainerBuilder builder)
        {
            builder.RegisterType<GenerateAiDescriptionService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
        }
    }
}
