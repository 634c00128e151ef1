/*
 * Autofac module that fills a container for the desktop application. Load first installs a
 * process-wide object type strategy. It then applies the feature-level registration extensions,
 * registers forms, presenters, managers and services type by type, and ends with the AutoMapper
 * profiles. The chosen lifetimes decide what gets shared. InstancePerLifetimeScope types are
 * shared by everything resolved within one scope, SingleInstance types are shared container-wide,
 * and InstancePerDependency types are created fresh on every resolve.
 */
using Autofac;
using Brivitro.App.AIEngines.Services;
using Brivitro.App.Areas;
using Brivitro.App.Community;
using Brivitro.App.Configuration;
using Brivitro.App.Containers;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.DataQuality;
using Brivitro.App.Databases;
using Brivitro.App.Documentation.Services;
using Brivitro.App.Domains;
using Brivitro.App.Erd;
using Brivitro.App.Forms;
using Brivitro.App.GlossaryEntriesTypes;
using Brivitro.App.History.Services;
using Brivitro.App.Lookups;
using Brivitro.App.LoginFormTools;
using Brivitro.App.LoginFormTools.Tools;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.NavigationControl;
using Brivitro.App.Permissions;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler;
using Brivitro.App.Sessions.Services;
using Brivitro.App.StewardHub;
using Brivitro.App.StewardHub.Services;
using Brivitro.App.Tools;
using Brivitro.App.Triggers.Services;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.App.Workflows;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Glossaries.Terms;
using Brivitro.App.Glossaries;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.Columns;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.App.UserControls.LookupValues;
using Brivitro.App.UserControls.MetadataEditorUserControlFeatures;
using Brivitro.App.UserControls.PanelControls;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.Import.Interfaces.Exceptions;

namespace Brivitro.App
{
    /// <summary>
    /// Autofac calls Load when the module is added to a ContainerBuilder with RegisterModule; the
    /// module itself holds no state.
    /// </summary>
    public class AutofacModule : Module
    {
        /// <summary>
        /// Runs once per builder. Every registration is only recorded here; no instance is created
        /// until the built container resolves it.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Every start-up (desktop, command-line import, scheduler agent) builds its container
            // from this module first, so the desktop object type supports are installed here.
            Brivitro.Shared.ObjectTypesSupport.ObjectTypesStrategy.Strategy = new ObjectTypesSupport.DesktopObjectTypesStrategy();

            // Feature-level extension methods, each registering its own area's services. When two
            // registrations expose the same service, Autofac gives the later one by default. So
            // the order of these calls, and of the registrations below them, matters wherever they
            // overlap.
            builder.RegisterErdServices();
            builder.RegisterAreaServices();
            builder.RegisterDataAccessServices();
            builder.RegisterGlossaryEntriesTypesServices();
            builder.RegisterStewardHubServices();
            builder.RegisterToolsServices();
            builder.RegisterDatabasesServices();
            builder.RegisterContainerServices();
            builder.RegisterWorkflowServices();
            builder.RegisterLookupServices();
            builder.RegisterDomainServices();
            builder.RegisterSchedulerServices();
            builder.RegisterAIEnginesServices();
            builder.RegisterCommunityServices();
            builder.RegisterPermissionsServices();
            builder.RegisterTermsServices();
            builder.RegisterDesktopDataQualityServices();

            // AsSelf only, so StartForm is resolvable by its concrete type and not by an
            // interface. SingleInstance yields one form per container.
            builder.RegisterType<StartForm>().AsSelf().SingleInstance();
            // Exposed only through its interfaces, so resolving the MainForm class directly fails.
            // The presenter below shares the same per-scope lifetime, so one form and one
            // presenter exist within each scope.
            builder.RegisterType<MainForm>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<MainFormPresenter>().AsImplementedInterfaces().InstancePerLifetimeScope();
            // InstancePerDependency gives each resolve a new login form and presenter. Showing the
            // login again starts without state from an earlier attempt.
            builder.RegisterType<LoginFormNew>().AsImplementedInterfaces().InstancePerDependency();
            builder.RegisterType<LoginFormNewPresenter>().AsImplementedInterfaces().InstancePerDependency();
            // A new PagesManager is created for each consumer that asks for it, so consumers do
            // not share pages state.
            builder.RegisterType<PagesManager>().AsImplementedInterfaces().InstancePerDependency();

            // The managers and controllers from here on are shared within a lifetime scope.
            // Controls resolved in the same scope see the same container manager, navigation
            // controller and history.
            builder.RegisterType<ContainerManager>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<DoubleTreeNavigationController>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<DuplicateDomainAreasManager>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<HistoryInserterService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<HistoryService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<LinkingManager>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<LookupSuggestionsService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<MenuProgressController>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<MenuWorkflowController>().AsImplementedInterfaces().InstancePerLifetimeScope();
            // One editor control per scope. Anything registered by lambda that reads from it, such
            // as the term adding manager below, gets this same scoped instance.
            builder.RegisterType<MetadataEditorUserControl>().AsImplementedInterfaces().InstancePerLifetimeScope();
            // A SingleInstance is built in the root scope. Any constructor dependency it takes is
            // resolved from the root and not from the scope that first asked for it.
            builder.RegisterType<MetadataEditorUserControlProvider>().AsImplementedInterfaces().SingleInstance();
            // The page of an opened node and the tabs it is built from, new for each node and owned by the page; their term
            // adding and tree menu buttons as the main control's trees have them.
            builder.RegisterTypes(typeof(ObjectPageUserControl), typeof(ColumnsUserControl), typeof(DataLineageUserControl), typeof(AllLookupValuesUserControl),
                typeof(ApprovedLookupValuesUserControl), typeof(ForReviewLookupValuesUserControl), typeof(RejectedLookupValuesUserControl),
                typeof(DomainLinkableSummaryUserControl)).AsSelf().InstancePerDependency().ExternallyOwned();
            // Registered by lambda because one argument is the GlossarySupport property of the
            // scope's metadata editor control, not a registered service. Resolving
            // ITermAddingManager therefore also creates that scope's editor control if it does not
            // exist yet.
            builder.Register(c => new TermAddingManager(c.Resolve<IContainerManager>(), c.Resolve<IObjectsAddingManager>(), c.Resolve<IMetadataEditorUserControl>().GlossarySupport,
                c.Resolve<INavigationController>(), c.Resolve<IUnitOfWork>(), c.Resolve<IGlossaryMappingService>())).As<ITermAddingManager>().InstancePerLifetimeScope();
            // WithParameter fills the constructor's IExceptionHandler argument with one
            // DefaultDesktopHandler. That handler is created once, while the module loads, and
            // every provider instance in every scope receives the same handler object.
            builder.RegisterType<PopupMenuButtonsProvider>().As<IPopupMenuButtonsProvider>()
                .WithParameter(TypedParameter.From<IExceptionHandler>(new DefaultDesktopHandler())).InstancePerLifetimeScope();
            // The object pane the main control and the trees of its scope share.
            builder.RegisterType<ObjectViewer.OpenedObjectViewer>().AsSelf().AsImplementedInterfaces().InstancePerLifetimeScope();
            // Navigation data and history controllers are scoped, so back/forward history is per
            // scope rather than per tree.
            builder.RegisterType<NavigationDataLayerController>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<NavigationHistoryController>().AsImplementedInterfaces().InstancePerLifetimeScope();
            // The adding, bulk adding and deleting managers share a scope with the navigation
            // controller and editor control they work alongside.
            builder.RegisterType<ObjectsAddingManager>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<ObjectsBulkAddingManager>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<ObjectsDeletingManager>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<ProgressService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            // The license validator, converter, configuration, portal, session and profiling
            // services below are all registered under their interfaces with per-scope lifetime.
            // Their concrete types cannot be resolved directly.
            builder.RegisterType<DocumentationProgressLicenseValidator>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<ColumnProfilingTypeConverter>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<ConfigurationService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<PortalOpener>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<SessionsService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<DataProfilingService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<DataProfilingDeletingService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<TablesStatsService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<ColumnProfileService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<ColumnValuesService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<DataProfilingManagerService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<ColumnsProfilingHistoryService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            // Also injected, through its interface, into the term adding manager's lambda above,
            // so both share the scope's instance.
            builder.RegisterType<GlossaryMappingService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<TriggersService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<UnlinkingConfirmationService>().AsImplementedInterfaces().InstancePerLifetimeScope();

            // AutoMapper profiles are registered last, after all services above have been recorded
            // on the same builder.
            AutoMapperProfilesRegistration.RegisterAutoMapper(builder);
        }
    }
}
