/*
 * Builds the schema filter tree shown for one database connection and fills its checkboxes and
 * object counts. GetSchemas clears the row's ImportSchemas and picks one of two layouts. If the
 * database support can filter by schema and shows schemas on the tree, it builds one node per
 * schema, plus a future-schemas node or a server-level node. Otherwise it builds a single node
 * that holds every object type. Checkbox states come from the row's saved include and exclude
 * filter rules and the stored future-schema types, and the finished nodes are sorted into
 * ImportSchemas.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.UserControls.ImportSchemas;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.ImportFilter;
using Brivitro.Import.Models.Synchronization;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
 
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;

namespace Brivitro.App.Synchronization.Tools
{
    public static class SchemaFilterTreeHelper
    {
        /// <summary>
        /// Returns false only when the model or row is null, leaving ImportSchemas untouched.
        /// Otherwise it clears the row's existing nodes before rebuilding, so a second call
        /// replaces the tree rather than appending to it.
        /// </summary>
        public static bool GetSchemas(SynchronizeDatabaseQuery synchronizeModel, DatabaseRow databaseRow, IDatabaseSupport databaseSupport)
        {
            if (synchronizeModel == null || databaseRow == null)
            {
                return false;
            }
            databaseRow.ImportSchemas.Clear();
            if (databaseSupport.CanFilterBySchema &&
                databaseSupport.ShowSchemasOnTree)
            {
                CreateSchemaFilterTree(synchronizeModel, databaseRow);
            }
            else
            {
                CreateServerLevelTree(synchronizeModel, databaseRow);
            }
            return true;
        }

        /// <summary>
        /// Builds one node per schema reported by the objects counter, each offering the database's
        /// filter types minus the server-level types, because those appear only under their own
        /// node.
        /// </summary>
        private static void CreateSchemaFilterTree(SynchronizeDatabaseQuery synchronizeModel, DatabaseRow databaseRow)
        {
            var schemas = new List<ImportSchema>();
            var databaseSupport = DatabaseSupportFactory.GetDatabaseSupport(databaseRow.Type, false);

            var serverLevelObjectTypes = databaseSupport.GetServerLevelFilterObjectTypes();
            var filterObjectTypes = Enumerable
                                        .ToArray(databaseSupport.GetFilterObjectTypes().Except(serverLevelObjectTypes));

            var allSchemaNames = synchronizeModel.ObjectsCounter.GetAllSchemaNames();
            foreach (var schemaName in allSchemaNames)
            {
                // The counter reports server-level objects under this name. It is skipped here so
                // it does not appear as an ordinary schema, and is added back below as a
                // ServerLevel node only for msdb.
                if (schemaName == "Server level types")
                {
                    continue;
                }
                schemas.Add(new ImportSchema(schemaName, filterObjectTypes, SchemaImportObjectType.NoType));
            }

            if (serverLevelObjectTypes.Any() &&
                databaseRow.Name == "msdb")
            {
                schemas.Add(new ImportSchema("Server level types", serverLevelObjectTypes, SchemaImportObjectType.ServerLevel));
            }

            var result = new GettingSchemasResult(true, schemas);
            // Loaded before the future-schemas node exists. The saved types are applied to that
            // node later, in SetSchemasAndTypesCheckboxDefaultValuesAndObjectCount.
            var futureSchemas = GetFutureSchemas(databaseRow.Id);
            // A row named msdb gets the server-level node and no future-schemas node. Every other
            // row gets the future-schemas node and no server-level node.
            if (databaseRow.Name != "msdb")
            {
                var futureSchemasObject = new ImportSchema("Future schemas", filterObjectTypes, SchemaImportObjectType.FutureSchemas);
                schemas.Add(futureSchemasObject);
            }
            SetSchemasAndTypesCheckboxDefaultValuesAndObjectCount(synchronizeModel, databaseRow, result, futureSchemas);

            // Nodes are ordered by SortPosition first and by name only among equal positions. They
            // are then added one by one to the collection GetSchemas cleared.
            result.Schemas
                .OrderBy(x => x.SortPosition)
                .ThenBy(x => x.SchemaName)
                .ForEach(x => databaseRow.ImportSchemas.Add(x));
        }

        /// <summary>
        /// Reads the row's stored FutureSchemaFilterTypes JSON column. Returns null without
        /// querying when the id is null, zero or negative.
        /// </summary>
        public static FutureSchemaFilterTypes GetFutureSchemas(int? databaseId)
        {
            var futureFilterTypes = string.Empty;

            if (databaseId == null || databaseId <= 0)
            {
                return null;
            }

            futureFilterTypes = StaticData.UnitOfWork.Database
                                    .Query()
                                    .Where(d => d.DatabaseId == databaseId)
                                    .Select(d => d.FutureSchemaFilterTypes)?.FirstOrDefault();

            // A missing row or a null column becomes an empty string, so the deserializer never
            // receives null.
            if (futureFilterTypes == null)
            {
                futureFilterTypes = "";
            }
            return JsonConvert.DeserializeObject<FutureSchemaFilterTypes>(futureFilterTypes);
        }

        /// <summary>
        /// Fallback layout with a single node. It merges schema-level and server-level filter
        /// types, and Distinct drops any type that both lists return. It sets ObjectsCount from the
        /// counter's server-level entry, or leaves it null when there is no counter.
        /// </summary>
        private static void CreateServerLevelTree(SynchronizeDatabaseQuery synchronizeModel, DatabaseRow databaseRow)
        {
            if (synchronizeModel == null || databaseRow == null)
            {
                return;
            }
            var schemas = new List<ImportSchema>();
            var databaseSupport = DatabaseSupportFactory.GetDatabaseSupport(databaseRow.Type, false);

            var serverLevelObjectTypes = databaseSupport.GetServerLevelFilterObjectTypes();
            var filterObjectTypes = databaseSupport.GetFilterObjectTypes().Concat(serverLevelObjectTypes).Distinct();

            var schema = new ServerLevelObjects("Types to import", filterObjectTypes.ToArray())
            {
                ObjectsCount = synchronizeModel.ObjectsCounter?.GetAllSchemaObjectsCount("Server level types")
            };
            schemas.Add(schema);

            var result = new GettingSchemasResult(true, schemas);
            SetServerLevelTypes(databaseRow, result, synchronizeModel, databaseSupport);

            result.Schemas
                .OrderBy(x => x.SortPosition)
                .ThenBy(x => x.SchemaName)
                .ForEach(x => databaseRow.ImportSchemas.Add(x));
        }

        /// <summary>
        /// Order matters here. The future-schemas node must get its saved selections first, because
        /// SetSchemaLevelTypes copies them into schemas that no filter rule covers.
        /// </summary>
        private static void SetSchemasAndTypesCheckboxDefaultValuesAndObjectCount(SynchronizeDatabaseQuery synchronizeModel, DatabaseRow databaseRow, GettingSchemasResult result, FutureSchemaFilterTypes futureSchemaFilterTypes)
        {
            if (synchronizeModel is null || databaseRow is null || result is null)
            {
                return;
            }
            var futureSchemasObject = result.Schemas.FirstOrDefault(x => x.SchemaImportObjectType == SchemaImportObjectType.FutureSchemas);
            var databaseSupport = DatabaseSupportFactory.GetDatabaseSupport(databaseRow.Type, false);
            SetFutureSchemaFilterTypes(futureSchemaFilterTypes, futureSchemasObject);
            SetSchemaLevelTypes(synchronizeModel, databaseRow, result, futureSchemasObject, databaseSupport);
            SetServerLevelTypes(databaseRow, result, synchronizeModel, databaseSupport);
        }

        /// <summary>
        /// Marks the future-schemas node and its types from the saved list. The node becomes
        /// selected once any type matches. Types without a FilterObjectType are skipped even when
        /// All is saved. Nothing here clears a selection.
        /// </summary>
        private static void SetFutureSchemaFilterTypes(FutureSchemaFilterTypes futureSchemaFilterTypes, ImportSchema futureSchemasObject)
        {
            if (futureSchemasObject is null ||
                futureSchemaFilterTypes is null ||
                futureSchemasObject.ImportSchemaTypes is null ||
                !futureSchemasObject.ImportSchemaTypes.Any())
            {
                return;
            }
            // If the saved list contains All, every type that has a value is selected, whatever
            // the rest of the list holds.
            var addAll = futureSchemaFilterTypes.FutureSchemaTypes.Contains(FilterObjectType.All);

            foreach (var schemaType in futureSchemasObject.ImportSchemaTypes)
            {
                if (schemaType.FilterObjectType.HasValue == false)
                {
                    continue;
                }
                else if (addAll)
                {
                    futureSchemasObject.IsSelected = true;
                    schemaType.IsSelected = true;
                }
                else if (futureSchemaFilterTypes.FutureSchemaTypes.Contains(schemaType.FilterObjectType.Value))
                {
                    futureSchemasObject.IsSelected = true;
                    schemaType.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Sets the count and checkbox state of each ordinary schema node by checking rules in a
        /// fixed order. A whole-schema exclude rule wins over a whole-schema include rule, which
        /// wins over a per-type include rule. A schema that no rule mentions copies the
        /// future-schemas node.
        /// </summary>
        private static void SetSchemaLevelTypes(SynchronizeDatabaseQuery synchronizeModel,
                                                        DatabaseRow databaseRow,
                                                        GettingSchemasResult result,
                                                        ImportSchema futureSchemasObject,
                                                        IDatabaseSupport databaseSupport)
        {
            if (result?.Schemas is null || synchronizeModel is null || databaseRow is null || databaseSupport is null)
            {
                return;
            }
            foreach (var schema in result.Schemas.Where(x => x.SchemaImportObjectType == SchemaImportObjectType.NoType))
            {
                schema.ObjectsCount = synchronizeModel.ObjectsCounter?.GetAllSchemaObjectsCount(schema.SchemaName);
                SetSchemaTypesCounter(schema, synchronizeModel.ObjectsCounter, databaseSupport);
                // Example: if schema X has both an exclude rule and an include rule with
                // ObjectType 0, it ends up deselected. Because the schema is unselected,
                // SetSchemaFilterObjectTypesState then clears every one of its type checkboxes.
                if (DoesWholeSchemaExcludeFilterExist(schema.SchemaName, databaseRow))
                {
                    schema.IsSelected = false;
                    SetSchemaFilterObjectTypesState(schema, databaseRow);
                }
                else if (DoesWholeSchemaIncludeFilterExist(schema.SchemaName, databaseRow))
                {
                    schema.IsSelected = true;
                    SetSchemaFilterObjectTypesState(schema, databaseRow);
                }
                else if (DoesAnySchemaTypeIncludeFilterExist(schema.SchemaName, databaseRow))
                {
                    schema.IsSelected = true;
                    SetSchemaFilterObjectTypesState(schema, databaseRow);
                }
                else
                {
                    // When no future-schemas node exists, the schema is deselected. The overload
                    // below then returns early, so its type checkboxes keep their current values.
                    schema.IsSelected = futureSchemasObject?.IsSelected ?? false;
                    SetSchemaFilterObjectTypesState(schema, futureSchemasObject);
                }
            }
        }

        /// <summary>
        /// Does nothing unless the database support reports CanShowObjectCounter as true. Only
        /// types with a FilterObjectType get a count.
        /// </summary>
        private static void SetSchemaTypesCounter(ImportSchema schema, ObjectsCounter objectsCounter, IDatabaseSupport databaseSupport)
        {
            if (databaseSupport?.CanShowObjectCounter != true ||
                schema?.ImportSchemaTypes is null ||
                objectsCounter is null)
            {
                return;
            }
            foreach (var schemaType in schema.ImportSchemaTypes)
            {
                if (schemaType.FilterObjectType.HasValue)
                {
                    // Server-level nodes are counted under the shared "Server level types" key,
                    // and all other nodes under their own schema name.
                    var count = objectsCounter.GetSchemaObjectTypeCount(schema.SchemaImportObjectType == SchemaImportObjectType.ServerLevel ? "Server level types" : schema.SchemaName, schemaType.FilterObjectType);
                    schemaType.Count = count;
                }
            }
        }

        /// <summary>
        /// Each type on a ServerLevel node is selected when the include-filter check for server
        /// types says so. The node itself is selected when at least one child is, so all children
        /// unchecked leaves it unchecked.
        /// </summary>
        private static void SetServerLevelTypes(DatabaseRow databaseRow, GettingSchemasResult result, SynchronizeDatabaseQuery synchronizeModel, IDatabaseSupport databaseSupport)
        {
            if (databaseRow is null || result is null || synchronizeModel is null || databaseSupport is null)
            {
                return;
            }
            foreach (var schema in result.Schemas.Where(x => x.SchemaImportObjectType == SchemaImportObjectType.ServerLevel))
            {
                SetSchemaTypesCounter(schema, synchronizeModel.ObjectsCounter, databaseSupport);
                foreach (var schemaType in schema.ImportSchemaTypes)
                {
                    if (schemaType.FilterObjectType.HasValue)
                    {
                        var isSelected = ImportSelectSchemasService.IsFilterTypeOfServerInIncludeFilters(schemaType, databaseRow.Filter);
                        schemaType.IsSelected = isSelected;
                    }
                }
                schema.IsSelected = schema.ImportSchemaTypes?.Any(x => x.IsSelected) ?? false;
            }
        }

        /// <summary>
        /// A type is checked only when its schema is checked and a rule includes either that exact
        /// type or the whole schema. Example: if a schema was selected through one per-type rule
        /// for type T, only T's checkbox ends up true.
        /// </summary>
        private static void SetSchemaFilterObjectTypesState(ImportSchema importSchema, DatabaseRow databaseRow)
        {
            if (importSchema is null ||
                !importSchema.ImportSchemaTypes.Any() ||
                databaseRow is null)
            {
                return;
            }

            foreach (var schemaType in importSchema.ImportSchemaTypes)
            {
                if (schemaType.FilterObjectType.HasValue)
                {
                    schemaType.IsSelected = importSchema.IsSelected &&
                        (IsSchemaObjectTypeIcluded(importSchema.SchemaName, databaseRow, schemaType.FilterObjectType.Value) ||
                        DoesWholeSchemaIncludeFilterExist(importSchema.SchemaName, databaseRow));
                }
            }
        }

        /// <summary>
        /// For schemas with no rules, each type mirrors the same FilterObjectType on the
        /// future-schemas node. A type with no counterpart there is unchecked, and every type is
        /// unchecked if the schema is unselected.
        /// </summary>
        private static void SetSchemaFilterObjectTypesState(ImportSchema importSchema, ImportSchema futureSchemasObject)
        {
            if (importSchema is null ||
                !importSchema.ImportSchemaTypes.Any() ||
                futureSchemasObject is null)
            {
                return;
            }

            foreach (var schemaType in importSchema.ImportSchemaTypes)
            {
                if (schemaType.FilterObjectType.HasValue)
                {
                    var futureSchemaObjectType = futureSchemasObject.ImportSchemaTypes.FirstOrDefault(x => x.FilterObjectType == schemaType.FilterObjectType);
                    schemaType.IsSelected = importSchema.IsSelected && (futureSchemaObjectType?.IsSelected ?? false);
                }
            }
        }

        /// <summary>
        /// Whole-schema rules are the ones with ObjectType 0. The include variant below uses the
        /// same test, and DoesAnySchemaTypeIncludeFilterExist looks for ObjectType values other
        /// than 0. Schema names are compared with ordinal equality.
        /// </summary>
        private static bool DoesWholeSchemaExcludeFilterExist(string schemaName, DatabaseRow databaseRow)
        {
            var rules = databaseRow?.Filter?.Rules;
            if (rules is null ||
                !rules.Any())
            {
                return false;
            }
            return rules.Exists(x => x.RuleType == FilterRuleType.Exclude &&
                x.RuleSource == FilterRuleSource.Schema &&
                x.ObjectType == 0 &&
                x.Schema == schemaName);
        }

        private static bool DoesWholeSchemaIncludeFilterExist(string schemaName, DatabaseRow databaseRow)
        {
            var rules = databaseRow?.Filter?.Rules;
            if (rules is null ||
                !rules.Any())
            {
                return false;
            }
            return rules.Exists(x => x.RuleType == FilterRuleType.Include &&
                x.RuleSource == FilterRuleSource.Schema &&
                x.ObjectType == 0 &&
                x.Schema == schemaName);
        }

        private static bool DoesAnySchemaTypeIncludeFilterExist(string schemaName, DatabaseRow databaseRow)
        {
            var rules = databaseRow?.Filter?.Rules;
            if (rules is null ||
                !rules.Any())
            {
                return false;
            }
            return rules.Exists(x => x.RuleType == FilterRuleType.Include &&
                x.RuleSource == FilterRuleSource.Schema &&
                x.ObjectType != 0 &&
                x.Schema == schemaName);
        }

        /// <summary>
        /// Matches an include rule for this exact object type in this schema. Rules with ObjectType
        /// 0 never match here unless type itself is 0, so whole-schema includes are checked
        /// separately by the caller.
        /// </summary>
        private static bool IsSchemaObjectTypeIcluded(string schemaName, DatabaseRow databaseRow, FilterObjectType type)
        {
            var rules = databaseRow?.Filter?.Rules;
            if (rules is null ||
                !rules.Any())
            {
                return false;
            }
            return rules.Exists(x => x.RuleType == FilterRuleType.Include &&
                x.RuleSource == FilterRuleSource.Schema &&
                x.ObjectType == type &&
                x.Schema == schemaName);
        }

        /// <summary>
        /// Applies copied future-schema types to a tree that already exists. Unlike
        /// SetFutureSchemaFilterTypes, it does not skip types without a FilterObjectType when All
        /// is present, and it returns early when the saved list is empty.
        /// </summary>
        public static void SetFutureSchemasStateOnCopyConnection(FutureSchemaFilterTypes futureSchemaTypes, DatabaseRow databaseRow)
        {
            if (futureSchemaTypes is null ||
                futureSchemaTypes.FutureSchemaTypes?.Any() != true ||
                databaseRow?.ImportSchemas is null)
            {
                return;
            }
            var futureSchemasObject = databaseRow.ImportSchemas.FirstOrDefault(x => x.SchemaImportObjectType == SchemaImportObjectType.FutureSchemas);
            if (futureSchemasObject is null)
            {
                return;
            }
            bool addAll = futureSchemaTypes.FutureSchemaTypes.Contains(FilterObjectType.All);
            // Selections are only ever added here, so types that were already checked stay checked
            // even if the copied list omits them.
            foreach (var importSchemaType in futureSchemasObject.ImportSchemaTypes)
            {
                if (addAll)
                {
                    importSchemaType.IsSelected = true;
                }
                else if (futureSchemaTypes.FutureSchemaTypes.Any(x => x == importSchemaType.FilterObjectType))
                {
                    importSchemaType.IsSelected = true;
                }
            }
            // The node's own checkbox is recomputed from its children, so it ends up checked only
            // if at least one type is selected.
            futureSchemasObject.IsSelected = futureSchemasObject.ImportSchemaTypes.Any(x => x.IsSelected);
        }
    }
}
