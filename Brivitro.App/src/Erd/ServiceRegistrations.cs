using Autofac;
using Brivitro.App.Erd.Services;

namespace Brivitro.App.Erd
{
    public static class ServiceRegistrations
    {
        /// <summary>
        /// The ERD services are exposed only through their interfaces and shared within a lifetime
        /// scope, so one diagram's managers work on the same unit of work.
        /// </summary>
        public static void RegisterErdServices(this ContainerBuilder builder)
        {
            builder.RegisterType<ErdDuplicationService>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
            builder.RegisterType<ErdLinkManager>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
            builder.RegisterType<ErdNodeColumnManager>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
            builder.RegisterType<ErdNodeManager>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
            builder.RegisterType<ErdPostItManager>()
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
        }
    }
}
