/*
 * Builds catalog models for an Apache Atlas source from a database row. It opens a client with the
 * row's host, port, user and password, then fetches entity types filtered by Param2,
 * classification definitions and business metadata. Each entity, except the one named by Param3,
 * becomes a CatalogModel whose attributes are resolved against the classifications and metadata.
 * Param3 is also reported as the main object type. The fetch helpers accept an untyped connection
 * and return an empty list for anything that is not an AtlasClient.
 */
using Brivitro.ApacheAtlasCatalog;
using Brivitro.ApacheAtlasCatalog.Models.TypeModels;
using Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Helpers.Catalogs.ApacheAtlas;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas
{
    public class ApacheAtlasModelHelper : ICatalogModelImporter
    {
        public virtual List<CatalogModel> GetCatalogModelsList(DatabaseRow databaseRow, bool isSSLTurnedOff)
        {
            // The client is created here with new, so it is never null, and the type checks in the
            // fetch helpers pass for this call path.
            AtlasClient? conn = new AtlasClient(databaseRow.Host, databaseRow.Port.ToString(), databaseRow.User, databaseRow.Password, isSSLTurnedOff);
            var externalModel = GetExternalModel(conn, databaseRow.Param2);
            var classification = GetClassification(conn);
            var businessMetaData = GetBusinessMetaData(conn);
            return GetCatalogModelsList(externalModel, classification, businessMetaData, databaseRow.Param3);
        }

        public string GetMainObjectType(DatabaseRow databaseRow)
        {
            return databaseRow.Param3;
        }

        protected static List<CatalogModel> GetCatalogModelsList(
            List<EntityTypeModel>? entityTypeList,
            List<ClassificationDefinition> classificationDef,
            List<StructureDefinition> businessMetaData,
            string? mainObjectType = null)
        {
            // A null or empty entity list gives an empty result. Otherwise, entities whose Name
            // equals mainObjectType are dropped. When mainObjectType is null, only entities with a
            // null Name are dropped, because string inequality treats two nulls as equal.
            List<CatalogModel> catalogModels = (entityTypeList == null || entityTypeList.Any() == false)
                ? []
                : [
                    .. from entity in entityTypeList.Where((EntityTypeModel? e) => e.Name != mainObjectType)
                      select new CatalogModel(entity, CatalogsHelper.GetMatchingObjectType(entity.Name), Brivitro.Import.Helpers.Catalogs.ApacheAtlas.ApacheAtlasAttributesHelper.GetAttributes(entity.Attributes, classificationDef, businessMetaData)) 
                    ];
            return catalogModels;
        }

        protected static List<EntityTypeModel> GetExternalModel(object? conn, string? serviceType = null)
        {
            if (conn is not AtlasClient client)
            {
                return [];
            }
            // Runs the async call on the thread pool and blocks until it finishes.
            // GetAwaiter().GetResult() rethrows the call's exception directly rather than wrapping
            // it in an AggregateException.
            Task<List<EntityTypeModel>?> task = Task.Run(()=>client.GetObjectEntityTypeModelAsync(serviceType));
            return task.GetAwaiter().GetResult();
        }

        protected static List<ClassificationDefinition> GetClassification(object? conn)
        {
            if (conn is not AtlasClient atlasClient)
            {
                return [];
            }
            return atlasClient.GetClassification();
        }

        protected static List<StructureDefinition> GetBusinessMetaData(object? conn)
        {
            if (conn is not AtlasClient atlasClient)
            {
                return [];
            }
            return atlasClient.GetBusinessMetaData();
        }
    }
}
