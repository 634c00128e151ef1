/*
 * Hands out Autofac-owned concurrent units of work and publishes itself through App.StaticData.
 */
using Autofac;
using Autofac.Features.OwnedInstances;

namespace Brivitro.App.Data.MetadataServer
{
    public class ConcurrentUnitOfWorkFactory : IConcurrentUnitOfWorkFactory
    {
        private readonly ILifetimeScope lifetimeScope;

        public ConcurrentUnitOfWorkFactory(ILifetimeScope lifetimeScope)
        {
            this.lifetimeScope = lifetimeScope;
            // Code outside dependency injection reaches the factory through this static.
            App.StaticData.ConcurrentUnitOfWorkFactory = this;
        }

        public Owned<IConcurrentUnitOfWork> Create()
        {
            // Owned means the caller must dispose the result, which also releases its
            // dependencies.
            return lifetimeScope.Resolve<Owned<IConcurrentUnitOfWork>>();
        }
    }
}
