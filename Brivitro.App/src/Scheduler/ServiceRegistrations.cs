/*
 * Registers the scheduler's services, views, presenters and per-job components with an Autofac
 * ContainerBuilder through a single extension method that must run before the container is built.
 * Every registration but one maps a concrete type to one interface, with one shared instance per
 * lifetime scope. The Hangfire repository is the exception: a lambda builds it on each resolve.
 * Every job type except TestConnection follows one pattern: a params validator under
 * IJobParamsValidator, an executor builder under IJobExecutorBuilder, and the job under
 * ISchedulerJob closed over its own params type. JobExecutorDirector later reaches validators and
 * builders by job type through the two factories registered here.
 */
using Autofac;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Forms;
using Brivitro.App.Scheduler.Jobs.DataQuality;
using Brivitro.App.Scheduler.Jobs.ExportDocumentation;
using Brivitro.App.Scheduler.Jobs.ImportConnector;
using Brivitro.App.Scheduler.Jobs.RefreshDataProfiling;
using Brivitro.App.Scheduler.Jobs.RefreshKeywords;
using Brivitro.App.Scheduler.Jobs.RefreshLookupsByDatabaseId;
using Brivitro.App.Scheduler.Jobs.RefreshStewardHub;
using Brivitro.App.Scheduler.Jobs.TestConnection;
using Brivitro.App.Scheduler.Presenters;
using Brivitro.App.Scheduler.Services;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Services;
using Brivitro.Scheduler;
using Brivitro.Scheduler.CronExpressionParser;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Jobs.CommandBased.DataQuality;
using Brivitro.Scheduler.Jobs.CommandBased.ExportDocumentation;
using Brivitro.Scheduler.Jobs.CommandBased.ImportConnector;
using Brivitro.Scheduler.Jobs.CommandBased.RefreshDataProfiling;
using Brivitro.Scheduler.Jobs.RefreshKeywords;
using Brivitro.Scheduler.Jobs.CommandBased.RefreshLookupsByDatabaseId;
using Brivitro.Scheduler.Jobs.TestConnection;
using Brivitro.Scheduler.Jobs.RefreshStewardHub;
using Brivitro.Scheduler.Services;
using ISchedulerConnectionDetailsView = Brivitro.App.Scheduler.Controls.ISchedulerConnectionDetailsView;
using SchedulerConnectionDetailsView = Brivitro.App.Scheduler.Controls.SchedulerConnectionDetailsView;

namespace Brivitro.App.Scheduler;

public static class ServiceRegistrations
{
    /// <summary>
    /// Calling this twice on the same builder adds every registration again. Autofac then resolves
    /// a single service to the last one registered, while an IEnumerable of that service would
    /// contain duplicates.
    /// </summary>
    public static void RegisterSchedulerServices(this ContainerBuilder builder)
    {
        // The synchronization and cancellation controllers come from the StewardHub namespaces.
        // Because they are lifetime-scoped, every scheduler component resolved from one scope
        // shares the same controller instance.
        builder
            .RegisterType<SynchronizationController>()
            .As<ISynchronizationController>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<CancellationController>()
            .As<ICancellationController>()
            .InstancePerLifetimeScope();

        // InstancePerLifetimeScope, used throughout, gives one instance per scope. Resolving from
        // the root container yields a single long-lived instance, while each child scope gets its
        // own.
        builder
            .RegisterType<SchedulerCommandLineFileGenerator>()
            .As<ISchedulerCommandLineFileGenerator>()
            .InstancePerLifetimeScope();
        // These services are plain interface mappings, so Autofac builds each one through its
        // constructor and fills every constructor argument from the container.
        builder
            .RegisterType<SchedulerExecutionsService>()
            .As<ISchedulerExecutionsService>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<CronOccurrencesService>()
            .As<ICronOccurrencesService>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerDatabaseValidator>()
            .As<ISchedulerDatabaseValidator>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<CronExpressionParserFactory>()
            .As<ICronExpressionParserFactory>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<RepeatabilityModelFactory>()
            .As<IRepeatabilityModelFactory>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerHangfireRepositoryProvider>()
            .As<ISchedulerHangfireRepositoryProvider>()
            .InstancePerLifetimeScope();
        // The lambda runs on every resolve and reads StaticData.BrivitroConnectionDetails at that
        // moment. Each consumer therefore gets a new repository bound to the connection string
        // current at resolve time. A connection switched later is picked up by later resolves but
        // not by repositories already created. If the connection details are null at that moment,
        // resolution fails with an exception.
        builder
            .Register(_ =>
                new SchedulerHangfireRepository(StaticData.BrivitroConnectionDetails.BrivitroConnectionString))
            .As<ISchedulerHangfireRepository>()
            .InstancePerDependency();
        builder
            .RegisterType<SchedulerCommandFileService>()
            .As<ISchedulerCommandFileService>()
            .InstancePerLifetimeScope();
        // JobExecutorDirector depends on IJobBuilderFactory and IJobValidatorFactory, which are
        // registered further down. Autofac resolves dependencies regardless of registration order,
        // so the order of these calls does not matter.
        builder
            .RegisterType<JobExecutorDirector>()
            .As<IJobExecutorDirector>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerDatabaseTaskValidator>()
            .As<ISchedulerDatabaseTaskValidator>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerTasksDeleteService>()
            .As<ISchedulerTasksDeleteService>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerTaskIdsProvider>()
            .As<ISchedulerTaskIdsProvider>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerTaskTypesProvider>()
            .As<ISchedulerTaskTypesProvider>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerTrackingService>()
            .As<ISchedulerTrackingService>()
            .InstancePerLifetimeScope();
        // DatabaseRowFromCommandLineFileParser takes the ICommandFromCommandLineFileParser
        // registered next and an IUnitOfWork, so resolving it needs an IUnitOfWork registration in
        // the same container. Within one scope it shares the single command parser instance.
        builder.RegisterType<DatabaseRowFromCommandLineFileParser>()
            .As<IDatabaseRowFromCommandLineFileParser>()
            .InstancePerLifetimeScope();
        builder.RegisterType<CommandFromCommandLineFileParser>()
            .As<ICommandFromCommandLineFileParser>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerConnectionTester>()
            .As<ISchedulerConnectionTester>()
            .InstancePerLifetimeScope();
        // Each view is registered beside its presenter, and both are scoped. Every component in
        // one scope that asks for a given view interface therefore receives the same view object,
        // so a presenter and whatever else uses that view work on one instance. A new scope yields
        // fresh views and presenters.
        builder
            .RegisterType<SchedulerNewJobView>()
            .As<ISchedulerNewJobView>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerNewJobPresenter>()
            .As<ISchedulerNewJobPresenter>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerAddTasksView>()
            .As<ISchedulerAddTasksView>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerAddTasksPresenter>()
            .As<ISchedulerAddTasksPresenter>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerAddTasksChooserView>()
            .As<ISchedulerAddTasksChooserView>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerAddTasksChooserPresenter>()
            .As<ISchedulerAddTasksChooserPresenter>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerAddTasksConfiguratorView>()
            .As<ISchedulerAddTasksConfiguratorView>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerAddTasksConfiguratorPresenter>()
            .As<ISchedulerAddTasksConfiguratorPresenter>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerAddTasksValidatorView>()
            .As<ISchedulerAddTasksValidatorView>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerAddTasksValidatorPresenter>()
            .As<ISchedulerAddTasksValidatorPresenter>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerAddTasksDataQualityConfiguratorView>()
            .As<ISchedulerAddTasksDataQualityConfiguratorView>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerAddTasksDataQualityConfiguratorPresenter>()
            .As<ISchedulerAddTasksDataQualityConfiguratorPresenter>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerDashboardView>()
            .As<ISchedulerDashboardView>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerDashboardPresenter>()
            .As<ISchedulerDashboardPresenter>()
            .InstancePerLifetimeScope();
        // The task list, single task and task details each get their own view and presenter, so
        // one scope holds all three presenters at once without them sharing an instance through
        // the container.
        builder
            .RegisterType<SchedulerTasksView>()
            .As<ISchedulerTasksView>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerTasksPresenter>()
            .As<ISchedulerTasksPresenter>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerTaskView>()
            .As<ISchedulerTaskView>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerTaskPresenter>()
            .As<ISchedulerTaskPresenter>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerTaskDetailsView>()
            .As<ISchedulerTaskDetailsView>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerTaskDetailsPresenter>()
            .As<ISchedulerTaskDetailsPresenter>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerExecutionsView>()
            .As<ISchedulerExecutionsView>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerExecutionsPresenter>()
            .As<ISchedulerExecutionsPresenter>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerExecutionView>()
            .As<ISchedulerExecutionView>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerExecutionPresenter>()
            .As<ISchedulerExecutionPresenter>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerAgentsView>()
            .As<ISchedulerAgentsView>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerAgentsPresenter>()
            .As<ISchedulerAgentsPresenter>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<TaskScheduleView>()
            .As<ITaskScheduleView>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<TaskSchedulePresenter>()
            .As<ITaskSchedulePresenter>()
            .InstancePerLifetimeScope();
        // Here, and for status history, the presenter is registered before its view; Autofac does
        // not depend on that order.
        builder
            .RegisterType<DatabaseConnectionProviderPresenter>()
            .As<IDatabaseConnectionProviderPresenter>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<DatabaseConnectionProviderView>()
            .As<IDatabaseConnectionProviderView>()
            .InstancePerLifetimeScope();
        // These names resolve through the using aliases at the top to the types in
        // Brivitro.App.Scheduler.Controls. The registration stays bound to that namespace even if
        // another imported namespace offers the same names.
        builder
            .RegisterType<SchedulerConnectionDetailsView>()
            .As<ISchedulerConnectionDetailsView>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerConnectionDetailsPresenter>()
            .As<ISchedulerConnectionDetailsPresenter>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerStatusHistoryPresenter>()
            .As<ISchedulerStatusHistoryPresenter>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<SchedulerStatusHistoryView>()
            .As<ISchedulerStatusHistoryView>()
            .InstancePerLifetimeScope();

            // The deeper indentation of these three registrations has no effect; they are ordinary
            // scoped registrations like the rest.
            builder
                .RegisterType<SchedulerJobValidator>()
                .As<ISchedulerJobValidator>()
                .InstancePerLifetimeScope();
            // The builder and validator factories are what JobExecutorDirector calls with a
            // JobType to get the builder and params validator for that job type.
            builder
                .RegisterType<JobBuilderFactory>()
                .As<IJobBuilderFactory>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<JobValidatorFactory>()
                .As<IJobValidatorFactory>()
                .InstancePerLifetimeScope();


        // ImportConnector
        builder
            .RegisterType<Jobs.ImportConnector.JobCommandValidator>()
            .As<Jobs.ImportConnector.IJobCommandValidator>()
            .InstancePerLifetimeScope();
        // RefreshLookupsByDatabaseId
        builder
            .RegisterType<RefreshLookupsByDatabaseIdJobValidator>()
            .As<IJobParamsValidator>()
            .InstancePerLifetimeScope();
        // Several job types register under IJobExecutorBuilder and IJobParamsValidator. Resolving
        // either interface singly returns the last registration, the DataQuality one, so a
        // consumer that needs every job type has to take an IEnumerable of the interface.
        builder
            .RegisterType<RefreshLookupsByDatabaseIdJobExecutorBuilder>()
            .As<IJobExecutorBuilder>()
            .InstancePerLifetimeScope();
        // Jobs are registered under ISchedulerJob closed over their own params type. Each job is
        // therefore resolved unambiguously by the params it accepts, unlike the shared validator
        // and builder interfaces.
        builder
            .RegisterType<RefreshLookupsByDatabaseIdJob>()
            .As<ISchedulerJob<RefreshLookupsByDatabaseIdJobParams>>()
            .InstancePerLifetimeScope();
        // RefreshStewardHubJob
        builder
            .RegisterType<RefreshStewardHubJobValidator>()
            .As<IJobParamsValidator>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<RefreshStewardHubJobExecutorBuilder>()
            .As<IJobExecutorBuilder>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<RefreshStewardHubJob>()
            .As<ISchedulerJob<RefreshStewardHubJobParams>>()
            .InstancePerLifetimeScope();
        // ImportConnector
        builder
            .RegisterType<ImportConnectorJobValidator>()
            .As<IJobParamsValidator>()
            .InstancePerLifetimeScope();
        // The ImportConnector job has two validators: the JobCommandValidator registered above
        // under its own interface, and ImportConnectorJobValidator, which joins the shared
        // IJobParamsValidator set.
        builder
            .RegisterType<ImportConnectorJobExecutorBuilder>()
            .As<IJobExecutorBuilder>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<ImportConnectorJob>()
            .As<ISchedulerJob<ImportConnectorJobParams>>()
            .InstancePerLifetimeScope();
        // TestConnectionJob
        builder
            .RegisterType<TestConnectionJobValidator>()
            .As<IJobParamsValidator>()
            .InstancePerLifetimeScope();
        // TestConnection is the one job type whose builder is registered under
        // ITestConnectionJobBuilder rather than IJobExecutorBuilder, so it is absent from any
        // collection of IJobExecutorBuilder. Its validator still joins IJobParamsValidator.
        builder
            .RegisterType<TestConnectionJobBuilder>()
            .As<ITestConnectionJobBuilder>()
            .InstancePerLifetimeScope();
        // The response receiver is scoped, so every component in a scope that takes
        // ITestConnectionResponseReceiver shares one receiver instance.
        builder
            .RegisterType<TestConnectionResponseReceiver>()
            .As<ITestConnectionResponseReceiver>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<TestConnectionJob>()
            .As<ISchedulerJob<TestConnectionJobParams>>()
            .InstancePerLifetimeScope();
        // ExportDocumentation
        builder
            .RegisterType<ExportDocumentationJobValidator>()
            .As<IJobParamsValidator>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<ExportDocumentationJobExecutorBuilder>()
            .As<IJobExecutorBuilder>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<ExportDocumentationJob>()
            .As<ISchedulerJob<ExportDocumentationJobParams>>()
            .InstancePerLifetimeScope();
        // RefreshDataProfilingJob
        builder
            .RegisterType<RefreshDataProfilingJobValidator>()
            .As<IJobParamsValidator>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<RefreshDataProfilingJobExecutorBuilder>()
            .As<IJobExecutorBuilder>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<RefreshDataProfilingJob>()
            .As<ISchedulerJob<RefreshDataProfilingJobParams>>()
            .InstancePerLifetimeScope();
        // RefreshKeywords
        builder
            .RegisterType<RefreshKeywordsJobValidator>()
            .As<IJobParamsValidator>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<RefreshKeywordsJobExecutorBuilder>()
            .As<IJobExecutorBuilder>()
            .InstancePerLifetimeScope();
        builder
            .RegisterType<RefreshKeywordsJob>()
            .As<ISchedulerJob<RefreshKeywordsJobParams>>()
            .InstancePerLifetimeScope();
        // DataQuality
        builder
            .RegisterType<DataQualityJobValidator>()
            .As<IJobParamsValidator>()
            .InstancePerLifetimeScope();
        // DataQuality's registrations come last. That makes its validator and executor builder the
        // ones Autofac returns when IJobParamsValidator or IJobExecutorBuilder is resolved as a
        // single service.
        builder
            .RegisterType<DataQualityJobExecutorBuilder>()
            .As<IJobExecutorBuilder>()
            .InstancePerLifetimeScope();
        // As with the other jobs, ISchedulerJob<DataQualityJobParams> has no other registration in
        // this method, so resolving it yields DataQualityJob.
        builder
            .RegisterType<DataQualityJob>()
            .As<ISchedulerJob<DataQualityJobParams>>()
            .InstancePerLifetimeScope();
    }
}
