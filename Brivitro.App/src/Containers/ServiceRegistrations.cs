/*
 * Registers both container factories with Autofac under their implemented interfaces, with one
 * instance per lifetime scope, so each scope reuses a single factory.
 */
using Autofac;
using Brivitro.App.Containers.Factories;

namespace Brivitro.App.Containers
{
	public static class ServiceRegistrations
	{
		public static void RegisterContainerServices(this ContainerBuilder builder)
		{
			builder.RegisterType<ContainerAddingServiceFactory>()
				.AsImplementedInterfaces()
				.InstancePerLifetimeScope();

			builder.RegisterType<ContainerTitleGeneratorFactory>()
				.AsImplementedInterfaces()
				.InstancePerLifetimeScope();
		}
	}
}
