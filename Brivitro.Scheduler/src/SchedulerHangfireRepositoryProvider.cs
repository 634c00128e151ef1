/*
 * Resolves the Hangfire repository from the Autofac scope on each call, so creating it and
 * reconfiguring global storage waits until a caller asks for it.
 */
using Autofac;

namespace Brivitro.Scheduler;

public class SchedulerHangfireRepositoryProvider : ISchedulerHangfireRepositoryProvider
{
    private readonly ILifetimeScope lifetimeScope;
    
    public SchedulerHangfireRepositoryProvider(ILifetimeScope lifetimeScope)
    {
        this.lifetimeScope = lifetimeScope;
    }

    public ISchedulerHangfireRepository GetRepository()
    {
        return lifetimeScope.Resolve<ISchedulerHangfireRepository>();
    }
}
