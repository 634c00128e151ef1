/*
 * Describes one selectable schema entry in an import list, with one child entry for each filter
 * object type passed in. Its SortPosition puts ordinary schemas first, then server-level objects,
 * then future-schema objects.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Models.Synchronization
{
    public class ImportSchema
    {
        /// <summary>
        /// A new Guid is made for each instance, so the same schema rebuilt later gets a different
        /// Id.
        /// </summary>
        public Guid Id { get; } = Guid.NewGuid();
        public bool IsSelected { get; set; }
        
        public string SchemaName { get; set; }
        public int? ObjectsCount { get; set; }
        
        public List<ImportSchemaType> ImportSchemaTypes { get; } = new List<ImportSchemaType>();

        /// <summary>
        /// When the schema name is null or empty, a fixed placeholder label is shown instead.
        /// </summary>
        public string SchemaDisplayName
        {
            get
            {
                if (string.IsNullOrEmpty(SchemaName))
                    return "<Schema without a name>";
                else
                    return SchemaName;
            }
        }
        
        public int SortPosition => GetSortPosition();
        
        public SchemaImportObjectType? SchemaImportObjectType { get; set; }

        public ImportSchema(string schemaName, FilterObjectTypeEnum.FilterObjectType[] filterObjectTypes, SchemaImportObjectType schemaImportObjectType)
        {
            SchemaName = schemaName;

            // A null filterObjectTypes array throws in the foreach. Each child entry starts
            // unselected.
            AddFilterObjectTypes(filterObjectTypes);
            SchemaImportObjectType = schemaImportObjectType;
        }

        private void AddFilterObjectTypes(FilterObjectTypeEnum.FilterObjectType[] filterObjectTypes)
        {
            foreach (FilterObjectTypeEnum.FilterObjectType filterObjectType in filterObjectTypes)
            {
                ImportSchemaTypes.Add(new ImportSchemaType(filterObjectType));
            }
        }

        /// <summary>
        /// This maps Schema to 0, ServerLevelObjects to 1 and FutureSchemasObjects to 2. A null or
        /// any other value gives 0, so it sorts together with ordinary schemas.
        /// </summary>
        private int GetSortPosition()
        {
            return SchemaImportObjectType switch
            {
                Synchronization.SchemaImportObjectType.Schema => 0,
                Synchronization.SchemaImportObjectType.ServerLevelObjects => 1,
                Synchronization.SchemaImportObjectType.FutureSchemasObjects => 2,
                _ => 0,
            };
        }
    }
}
