/*
 * Registers the glossary entry type presenters, views, validator and saving service with Autofac.
 * Each is exposed only through the interfaces it implements, so it must be resolved by interface,
 * and each is shared within one lifetime scope.
 */
using Autofac;
using Brivitro.App.GlossaryEntriesTypes.Forms;
using Brivitro.App.GlossaryEntriesTypes.Presenters;
using Brivitro.App.GlossaryEntriesTypes.Services;

namespace Brivitro.App.GlossaryEntriesTypes
{
    public static class ServiceRegistrations
    {
        public static void RegisterGlossaryEntriesTypesServices(this ContainerBuilder builder)
        {
            builder.RegisterType<GlossaryEntryTypesConfigurationPresenter>().AsImplementedInterfaces().InstancePerLifetimeScope();
            // Because there is one instance per lifetime scope, this presenter and the view it
            // receives are reused within a scope; a fresh dialog needs a new scope.
            builder.RegisterType<GlossaryEntryTypeEditorPresenter>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<GlossaryEntryTypeValidator>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<GlossaryEntryTypesSavingService>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<GlossaryEntryTypeEditorView>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<GlossaryEntryTypesConfigurationView>().AsImplementedInterfaces().InstancePerLifetimeScope();
        }
    }
}
