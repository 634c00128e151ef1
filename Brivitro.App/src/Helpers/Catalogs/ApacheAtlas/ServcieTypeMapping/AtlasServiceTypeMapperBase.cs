/*
 * Builds synchronization rows from Apache Atlas entities. GetObjectRows turns table-like entities
 * related to one chosen database node into object rows. GetColumnRows turns column-like entities
 * into column rows attached to table rows already held in the parameters. Catalog models, matched
 * on service type and type name, decide which entities are imported and which object type each
 * becomes. Schema and definition text come from child entities found through parentGuidDictionary
 * and related GUIDs.
 */
using Brivitro.ApacheAtlasCatalog.Models.OutputModels;
using Brivitro.App.Helpers.Catalogs.ApacheAtlas.Interfaces;
using Brivitro.App.Licences;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Helpers.Catalogs.ApacheAtlas;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.ServcieTypeMapping;

public class AtlasServiceTypeMapperBase : IAtlasServiceTypeMapper
{
    public virtual List<ObjectSynchronizationObject> GetObjectRows(List<Entity> entities, ISynchronizeParameters synchronizeParameters, BaseCustomFieldsSupport customFieldsSupport, Func<Entity, ObjectType, bool> filterMethod, Dictionary<string, List<CatalogModel>> parentGuidDictionary, List<CatalogModel> catalogModels = null)
    {
        List<ObjectSynchronizationObject> objectSynchronizationObjects = new List<ObjectSynchronizationObject>();

        // Custom fields are loaded, capped by the licence limit, before any early return, so they
        // load even when no rows result.
        customFieldsSupport.LoadCustomFields(Licence.GetCustomFieldsLimit());

        if (entities.IsNullOrEmpty())
        {
            return objectSynchronizationObjects;
        }

        // The database node is chosen by service type (Param2), type name (Param3) and its "name"
        // attribute (Param4). Only entities in its RelatedObjectsGuids can become rows.
        Entity dbNode = entities.FirstOrDefault(x => x.ServiceType == synchronizeParameters.Param2 && x.TypeName == synchronizeParameters.Param3 && ApacheAtlasAttributesHelper.GetAttributeByName(x.Attributes, "name") == synchronizeParameters.Param4);

        if (dbNode == null)
        {
            return objectSynchronizationObjects;
        }

        IEnumerable<ObjectType> tableLikeObjectTypes = GetTypesStoredInTablesTable();
        // Only models whose object type is stored in the tables table take part here.
        IEnumerable<CatalogModel> tableCatalogModels = catalogModels?.Where(x => tableLikeObjectTypes.Contains(x.ObjectTypeValue));

        if (tableCatalogModels.IsNullOrEmpty())
        {
            return objectSynchronizationObjects;
        }

        foreach (Entity entity in entities)
        {
            // Cancellation is checked before each entity, and the rows built so far are returned.
            if (synchronizeParameters.DbSynchLocker.IsCanceled)
            {
                return objectSynchronizationObjects;
            }

            // If several models match, the first one wins.
            CatalogModel entityModel = tableCatalogModels?.FirstOrDefault(x => x.ExternalServiceType == entity.ServiceType && x.ExternalName == entity.TypeName);

            // filterMethod returning true excludes the entity. Models with a parent type guid
            // describe child parts such as schema or query, not top-level objects.
            if (entityModel != null && entityModel.IsImported && dbNode.RelatedObjectsGuids.Contains(entity.Guid)
               && !filterMethod(entity, entityModel.ObjectTypeValue)
               && entityModel.ParentExternalTypeGuid.IsNullOrEmpty())
            {
                // A missing key leaves childModels null, which makes the schema and definition
                // empty strings.
                parentGuidDictionary.TryGetValue(entity.Guid, out List<CatalogModel> childModels);
                string schema = GetSchema(entity, childModels, entities);
                string definition = GetDefinition(entity, childModels, entities);

                ObjectSynchronizationForApacheAtlasObject @object = new ObjectSynchronizationForApacheAtlasObject(entity, entityModel, synchronizeParameters.DatabaseName,
                                                                                               customFieldsSupport.GetCustomFieldSynchronizationData(), schema, definition);
                
                objectSynchronizationObjects.Add(@object);
            }
        }

        return objectSynchronizationObjects;
    }

    public virtual List<ColumnSynchronizationObject> GetColumnRows(List<Entity> entities, ISynchronizeParameters synchronizeParameters, BaseCustomFieldsSupport customFieldsSupport, IEnumerable<CatalogModel> catalogModels = null)
    {
        List<ColumnSynchronizationObject> objectSynchronizationObjects = new List<ColumnSynchronizationObject>();

        if (entities.IsNullOrEmpty())
        {
            return objectSynchronizationObjects;
        }

        IEnumerable<ObjectType> columnLikeObjectTypes = GetTypesStoredInColumnsTable();
        IEnumerable<CatalogModel> columnCatalogModels = catalogModels?.Where(x => columnLikeObjectTypes.Contains(x.ObjectTypeValue));

        if (columnCatalogModels.IsNullOrEmpty())
        {
            return objectSynchronizationObjects;
        }

        // Fetched once and shared by every column row.
        IEnumerable<SynchronizeCustomFieldData> customFieldDataList = customFieldsSupport.GetCustomFieldSynchronizationData();
        foreach (Entity entity in entities)
        {
            if (synchronizeParameters.DbSynchLocker.IsCanceled)
            {
                return objectSynchronizationObjects;
            }

            CatalogModel entityModel = columnCatalogModels?.FirstOrDefault(x => x.ExternalServiceType == entity.ServiceType && x.ExternalName == entity.TypeName);

            if (entityModel != null && entityModel.IsImported)
            {
                // A column attaches to the first table row whose ExternalId is among the column's
                // related GUIDs. Columns with no such table are skipped.
                ObjectRow tableObjectRow = synchronizeParameters.TableRows.FirstOrDefault(table => entity.RelatedObjectsGuids.Contains(table.ExternalId));
                if (tableObjectRow != null)
                {
                    ColumnSynchronizationForApacheAtlasObject @object = new ColumnSynchronizationForApacheAtlasObject(entity, tableObjectRow, entityModel, synchronizeParameters.DatabaseName, customFieldDataList);
                    objectSynchronizationObjects.Add(@object);
                }
            }
        }

        return objectSynchronizationObjects;
    }

    /// <summary>
    /// Reads the "name" attribute of the related child whose model name contains "schema". It is
    /// virtual so service-specific mappers can override it.
    /// </summary>
    public virtual string GetSchema(Entity entity, List<CatalogModel> childModels, List<Entity> entityList)
    {
        return GetAttribute(entity, childModels, entityList, "schema", "name");
    }

    /// <summary>
    /// Reads the "query" attribute of the related child whose model name contains "query".
    /// </summary>
    public virtual string GetDefinition(Entity entity, List<CatalogModel> childModels, List<Entity> entityList)
    {
        return GetAttribute(entity, childModels, entityList, "query", "query");
    }

    /// <summary>
    /// Walks the child models in order. For each model whose ExternalName contains modelName,
    /// ignoring case (for example "table_schema" matches "schema"), it looks for an entity whose
    /// Guid equals the model's ExternalTypeGuid and that appears in the entity's related GUIDs. The
    /// first hit's attribute is returned; otherwise the result is an empty string.
    /// </summary>
    private static string GetAttribute(Entity entity, List<CatalogModel> childModels, List<Entity> entityList, string modelName, string attributeName)
    {
        if (childModels.IsNullOrEmpty())
        {
            return string.Empty;
        }

        foreach (CatalogModel model in childModels)
        {
            if (model.ExternalName.Contains(modelName, StringComparison.CurrentCultureIgnoreCase))
            {
                IEnumerable<Entity> attributeForSchemaList = entityList.Where(obj => obj.Guid.Equals(model.ExternalTypeGuid));

                if (!attributeForSchemaList.IsNullOrEmpty())
                {
                    Entity schemaEntity = attributeForSchemaList.FirstOrDefault(table => entity.RelatedObjectsGuids.Contains(table.Guid));

                    if (schemaEntity != null)
                    {
                        return ApacheAtlasAttributesHelper.GetAttributeByName(schemaEntity.Attributes, attributeName);
                    }
                }
            }
        }

        return string.Empty;
    }
}
