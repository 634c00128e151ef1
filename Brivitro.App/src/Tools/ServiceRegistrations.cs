using Autofac;
using Brivitro.App.Forms.Tools;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.Tools.ObjectDeletion;
using Brivitro.App.Tools.URLProtocol;

namespace Brivitro.App.Tools
{
    public static class ServiceRegistrations
    {
        /// <summary>
        /// Registers the services of the tools that the other registrations leave out. The URL
        /// protocol services are single instances, like the start form they serve, so a link that
        /// arrives through the pipe is seen by the form that opens it.
        /// </summary>
        public static void RegisterToolsServices(this ContainerBuilder builder)
        {
            builder.RegisterType<GeneralMessageBoxesService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
            builder.RegisterType<ConfirmDeletingMessageCreator>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
            builder.RegisterType<ConfirmDeletingService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
            builder.RegisterType<DatabaseObjectDeletingService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
            builder.RegisterType<ObjectIgnoringService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
            builder.RegisterType<PresenterProvider>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();

            builder.RegisterType<UrlProtocolArgsService>()
                .AsImplementedInterfaces()
                .SingleInstance();
            builder.RegisterType<UrlProtocolDialogHandler>()
                .AsImplementedInterfaces()
                .SingleInstance();
            builder.RegisterType<UrlProtocolPipeClient>()
                .AsImplementedInterfaces()
                .SingleInstance();
            builder.RegisterType<UrlProtocolPipeServer>()
                .AsImplementedInterfaces()
                .SingleInstance();
            builder.RegisterType<UrlProtocolService>()
                .AsImplementedInterfaces()
                .SingleInstance();
        }
    }
}
