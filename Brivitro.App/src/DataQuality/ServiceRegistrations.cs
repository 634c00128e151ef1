/*
 * Extends an Autofac container builder so the desktop app gets the shared data quality services
 * plus its own implementations of five interfaces, each resolved once per lifetime scope.
 */
using Autofac;
using Brivitro.DataQuality;
using Brivitro.DataQuality.Interfaces;

namespace Brivitro.App.DataQuality
{
    public static class ServiceRegistrations
    {
        public static void RegisterDesktopDataQualityServices(this ContainerBuilder builder)
        {
            // Shared registrations come first because Autofac lets a later registration for the
            // same service win by default, so the desktop providers below override any that this
            // call may add.
            builder.RegisterDataQualityServices();

            builder.RegisterType<Services.DataQualityPrerequisitesProvider>().As<Services.IDataQualityPrerequisitesProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Services.DesktopLookupValuesVariableProcessorRepositoryDataProvider>().As<ILookupValuesVariableProcessorRepositoryDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Services.DataQualityRuleRunSaveService>().As<Services.IDataQualityRuleRunSaveService>().InstancePerLifetimeScope();
            builder.RegisterType<Services.DesktopFailedRowsRepositoryDataProvider>().As<IFailedRowsRepositoryDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Services.ObjectRepositoryDataProvider>().As<Services.IObjectRepositoryDataProvider>().InstancePerLifetimeScope();
        }
    }
}
