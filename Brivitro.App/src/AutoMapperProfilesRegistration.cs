/*
 * Registers AutoMapper with an Autofac container builder. Each mapping profile is registered as a
 * singleton Profile. After that come a shared configuration expression, configuration providers
 * and an IMapper, each guarded by an IfNotRegistered condition. The provider factory that applies
 * profiles resolves every registered Profile, adds them to the shared expression and builds a
 * MapperConfiguration from it. Mappers are then created from the resolved provider.
 */
using System.Collections.Generic;
using AutoMapper;
using Autofac;
using Brivitro.App.Columns;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Databases;
using Brivitro.App.Erd;
using Brivitro.App.Scheduler;
using Brivitro.App.Tools;
using Brivitro.DataQuality;
using Brivitro.Mapper;
using Module = Autofac.Module;

namespace Brivitro.App
{
    public static class AutoMapperProfilesRegistration
    {
        public static void RegisterAutoMapper(this ContainerBuilder builder)
        {
            // Profiles are registered first so that resolving IEnumerable<Profile> later returns
            // all of them.
            RegisterProfiles(builder);

            // A single shared expression instance means any profiles added to it by a provider
            // factory stay on that one object.
            builder.RegisterType<MapperConfigurationExpression>().AsSelf().IfNotRegistered(typeof(MapperConfigurationExpression)).SingleInstance();
            builder.Register(componentContext =>
            {
                var cfg = componentContext.Resolve<MapperConfigurationExpression>();
                return new MapperConfiguration(cfg);
            }).As<IConfigurationProvider>().AsSelf().IfNotRegistered(typeof(MapperConfigurationExpression)).SingleInstance();
            builder.Register(componentContext =>
            {
                var cfg = componentContext.Resolve<MapperConfigurationExpression>();
                // Profiles are added to the expression before MapperConfiguration is constructed,
                // so their maps are part of the built configuration.
                ConfigurationAction(cfg, componentContext);
                return new MapperConfiguration(cfg);
            }).As<IConfigurationProvider>().AsSelf().IfNotRegistered(typeof(IConfigurationProvider)).SingleInstance();
            // Passing c.Resolve as the service constructor lets AutoMapper create value resolvers
            // and type converters through the container; the mapper is shared within one lifetime
            // scope.
            builder.Register(c => c.Resolve<IConfigurationProvider>().CreateMapper(c.Resolve))
                .As<IMapper>().InstancePerLifetimeScope().IfNotRegistered(typeof(IMapper));
        }

        private static void ConfigurationAction(IMapperConfigurationExpression cfg, IComponentContext componentContext)
        {
            // Autofac resolves every component registered as Profile, so each profile type from
            // RegisterProfiles is added once.
            foreach (var profile in componentContext.Resolve<IEnumerable<Profile>>())
            {
                cfg.AddProfile(profile);
            }
        }

        /// <summary>
        /// Each registration uses As&lt;Profile&gt;, so a new profile class must be added here to
        /// take part in mapping.
        /// </summary>
        private static void RegisterProfiles(ContainerBuilder builder)
        {
            builder.RegisterType<ErdMapperProfile>().As<Profile>().SingleInstance();
            builder.RegisterType<DatabaseMapperProfile>().As<Profile>().SingleInstance();
            builder.RegisterType<SchedulerMapperProfile>().As<Profile>().SingleInstance();
            builder.RegisterType<IgnoredObjectsMapper>().As<Profile>().SingleInstance();
            builder.RegisterType<MapperProfile>().As<Profile>().SingleInstance();
            builder.RegisterType<StewardHubProfile>().As<Profile>().SingleInstance();
            builder.RegisterType<ColumnsMapperProfile>().As<Profile>().SingleInstance();
            builder.RegisterType<DataQualityMapperProfile>().As<Profile>().SingleInstance();
        }
    }
}
