/*
 * Creates Autofac Owned concurrent units of work; callers dispose the Owned wrapper.
 */
using Autofac.Features.OwnedInstances;

namespace Brivitro.App.Data.MetadataServer;

public interface IConcurrentUnitOfWorkFactory
{
    Owned<IConcurrentUnitOfWork> Create();
}
