/*
 * Picks the catalog service model for an Atlas service type enum value. Hbase and Hive each get a
 * new model instance, and any other value yields null, so callers must handle a null result.
 */
using Brivitro.App.Helpers.Catalogs.ApacheAtlas.Enums;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    internal static class AtlasServiceTypeModelFactory
    {
        public static ICatalogServiceModel GetModelMapper(AtlasServiceTypesEnum.AtlasServiceType serviceType)
        {
            return serviceType switch
            {
                AtlasServiceTypesEnum.AtlasServiceType.Hbase => new HbaseModel(),
                AtlasServiceTypesEnum.AtlasServiceType.Hive => new HiveModel(),

                _ => null
            };
        }
    }
}
