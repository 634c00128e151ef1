/*
 * Adds the workflow data controller and the status history service to an Autofac container. Each
 * is exposed through its implemented interfaces and shared within a lifetime scope.
 */
using Autofac;
using Brivitro.App.Workflows.Controllers;
using Brivitro.App.Workflows.Services;

namespace Brivitro.App.Workflows;

public static class ServiceRegistrations
{
    public static void RegisterWorkflowServices(this ContainerBuilder builder)
    {
        builder.RegisterType<WorkflowsDataController>()
               .AsImplementedInterfaces()
               .InstancePerLifetimeScope();
        builder.RegisterType<WorkflowStatusHistoryService>()
            .AsImplementedInterfaces()
            .InstancePerLifetimeScope();
    }
}
