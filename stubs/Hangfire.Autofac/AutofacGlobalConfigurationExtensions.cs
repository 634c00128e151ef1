// Stand-in for the Hangfire.Autofac package: the configuration extension that installs the activator.
using System;
using Autofac;

namespace Hangfire
{
    public static class AutofacGlobalConfigurationExtensions
    {
        public static IGlobalConfiguration<AutofacJobActivator> UseAutofacActivator(
            this IGlobalConfiguration configuration,
            ILifetimeScope lifetimeScope,
            bool useTaggedLifetimeScope = true)
        {
            if (configuration == null) throw new ArgumentNullException(nameof(configuration));
            return configuration.UseActivator(new AutofacJobActivator(lifetimeScope, useTaggedLifetimeScope));
        }
    }
}
