/*
 * Builds the catalog model list for one stored connection row. It opens a ClouderaClient from the
 * row's host, user and password, then fetches entity types, classifications and business metadata
 * with the inherited helpers. It hands all three, plus Param3, to the base overload.
 */
using Brivitro.ApacheAtlasCatalog;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Helpers.Catalogs.ApacheAtlas;
using Brivitro.ApacheAtlasCatalog.Models.TypeModels;
using Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization;
using Brivitro.Import.Models.Catalogs;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.Cloudera
{
    public class ClouderaModelHelper : ApacheAtlasModelHelper
    {
        public override List<CatalogModel> GetCatalogModelsList(DatabaseRow databaseRow, bool isSSLTurnedOff)
        {
            var catalogueClient = new ClouderaClient(databaseRow.Host, databaseRow.User, databaseRow.Password, string.Empty, isSSLTurnedOff);
            // Each fetch takes only the shared client (and Param2 here), so none depends on
            // another's result; only the final overload combines them.
            List<EntityTypeModel> externalModel = GetExternalModel(catalogueClient, databaseRow.Param2);
            List<ClassificationDefinition> classificationModel = GetClassification(catalogueClient);
            List<StructureDefinition> metaData = GetBusinessMetaData(catalogueClient);

            return GetCatalogModelsList(externalModel, classificationModel, metaData, databaseRow.Param3);
        }
    }
}
