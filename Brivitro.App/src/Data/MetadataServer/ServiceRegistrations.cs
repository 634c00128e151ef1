/*
 * Registers data-access implementations against their interfaces on an Autofac container builder,
 * so resolving an interface yields the mapped type with the lifetime set here.
 */
using Autofac;
using Brivitro.App.DataRepository;
using Brivitro.Repository.EntityFrameworkModel.Context;

namespace Brivitro.App.Data.MetadataServer
{
    public static class ServiceRegistrations
    {
        public static void RegisterDataAccessServices(this ContainerBuilder builder)
        {
            // One instance per lifetime scope, so all resolutions within the same scope share it.
            builder.RegisterType<UnitOfWork>().As<IUnitOfWork>().InstancePerLifetimeScope();
            // A new instance on each resolution, so no two consumers share one.
            builder.RegisterType<ConcurrentUnitOfWork>().As<IConcurrentUnitOfWork>().InstancePerDependency();
            builder.RegisterType<ConcurrentUnitOfWorkFactory>().As<IConcurrentUnitOfWorkFactory>()
                .InstancePerLifetimeScope();
            builder.RegisterType<RepositoryDbContextManager>().As<IRepositoryDbContextManager>()
                .InstancePerDependency();
            builder.RegisterType<RepositoryDbContextFactory>().As<IRepositoryDbContextFactory>()
                .InstancePerLifetimeScope();
        }
    }
}
