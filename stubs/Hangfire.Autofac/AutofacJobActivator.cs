// Stand-in for the Hangfire.Autofac package: Hangfire's JobActivator over an Autofac lifetime scope.
using System;
using Autofac;

namespace Hangfire
{
    public class AutofacJobActivator : JobActivator
    {
        /// <summary>
        /// Tag of the lifetime scope opened for each background job.
        /// </summary>
        public static readonly object LifetimeScopeTag = "BackgroundJobScope";

        private readonly ILifetimeScope lifetimeScope;
        private readonly bool useTaggedLifetimeScope;

        public AutofacJobActivator(ILifetimeScope lifetimeScope, bool useTaggedLifetimeScope = true)
        {
            this.lifetimeScope = lifetimeScope ?? throw new ArgumentNullException(nameof(lifetimeScope));
            this.useTaggedLifetimeScope = useTaggedLifetimeScope;
        }

        public override object ActivateJob(Type jobType)
        {
            return lifetimeScope.Resolve(jobType);
        }

        public override JobActivatorScope BeginScope(JobActivatorContext context)
        {
            var scope = useTaggedLifetimeScope
                ? lifetimeScope.BeginLifetimeScope(LifetimeScopeTag)
                : lifetimeScope.BeginLifetimeScope();
            return new AutofacScope(scope);
        }

        private class AutofacScope : JobActivatorScope
        {
            private readonly ILifetimeScope scope;

            public AutofacScope(ILifetimeScope scope)
            {
                this.scope = scope;
            }

            public override object Resolve(Type type)
            {
                return scope.Resolve(type);
            }

            public override void DisposeScope()
            {
                scope.Dispose();
            }
        }
    }
}
