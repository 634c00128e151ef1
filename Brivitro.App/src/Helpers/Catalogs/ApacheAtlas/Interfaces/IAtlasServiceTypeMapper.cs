/*
 * Contract for mapping Apache Atlas entities to synchronization rows for objects and columns, and
 * for deriving an entity's schema and definition strings from its child catalog models and the
 * entity list.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Brivitro.ApacheAtlasCatalog.Models.OutputModels;
using Brivitro.App.Tools.CustomFields;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using Brivitro.Import.Interfaces;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Interfaces
{
    public interface IAtlasServiceTypeMapper
    {
        /// <summary>
        /// The filter takes an Entity and an object type and returns a bool; parentGuidDictionary
        /// groups catalog models under string keys, and catalogModels is optional.
        /// </summary>
        List<ObjectSynchronizationObject> GetObjectRows(List<Entity> entities,
            ISynchronizeParameters synchronizeParameters,
            BaseCustomFieldsSupport customFieldsSupport, Func<Entity, SharedObjectTypeEnum.ObjectType, bool> filterMethod, Dictionary<string, List<CatalogModel>> parentGuidDictionary, List<CatalogModel> catalogModels = null);

        /// <summary>
        /// Same core inputs without the filter or parent dictionary; catalogModels here is an
        /// optional IEnumerable rather than a List.
        /// </summary>
        List<ColumnSynchronizationObject> GetColumnRows(List<Entity> entities,
            ISynchronizeParameters synchronizeParameters,
            BaseCustomFieldsSupport customFieldsSupport, IEnumerable<CatalogModel> catalogModels = null);

        string GetSchema(Entity entity, List<CatalogModel> childModels, List<Entity> entityList);

        string GetDefinition(Entity entity, List<CatalogModel> childModels, List<Entity> entityList);
    }
}
