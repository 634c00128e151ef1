/*
 * Returns the mapper for an Atlas service type name. Every name gets the same base mapper type.
 */
using Brivitro.App.Helpers.Catalogs.ApacheAtlas.Enums;
using Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;
using Brivitro.App.Helpers.Catalogs.ApacheAtlas.ServcieTypeMapping;
using Brivitro.App.Helpers.Catalogs.ApacheAtlas.Interfaces;
using static Brivitro.App.Helpers.Catalogs.ApacheAtlas.Enums.AtlasServiceTypesEnum;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas
{
    public static class AtlasServiceTypeMapperFactory
    {
        public static IAtlasServiceTypeMapper GetServiceTypeMapper(string serviceType)
        {
            AtlasServiceTypesEnum.StringToType(serviceType);
            // Each call returns a new AtlasServiceTypeMapperBase, so callers get no mapping
            // specific to the service type from here.
            return new AtlasServiceTypeMapperBase();
        }
    }
}
