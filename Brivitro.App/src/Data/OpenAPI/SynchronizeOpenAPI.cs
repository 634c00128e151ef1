/*
 * Turns an OpenAPI document, passed in as the metadata object of the synchronize parameters, into
 * importable objects and columns, with each path operation becoming one object. The operation list
 * is built lazily once, optionally narrowed to the HTTP methods named in Param4. The object filter
 * is then applied to give a second cached list, and both lists are shared by the count, object and
 * column steps. Counting uses the list before the object filter, while objects and columns use the
 * filtered list. Dependencies, parameters, relations, triggers and unique constraints always
 * report success with no data.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using System.Collections.Generic;
using System.Linq;
using Microsoft.OpenApi.Models;
using System;

namespace Brivitro.App.Data.OpenAPI
{
    internal class SynchronizeOpenAPI : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        private readonly SynchronizeOpenAPIQueryCommands commands;
        /// <summary>
        /// Stays null when Param4 is null, which the operation list treats as importing every
        /// operation type.
        /// </summary>
        private HashSet<string> operationsToImport;
        private List<OpenAPIPathOperationItem> openAPIPathOperationItems;
        private List<OpenAPIPathOperationItem> openAPIPathOperationItemsFiltered;

        public SynchronizeOpenAPI(SynchronizeParameters synchronizeParameters) :
            base(synchronizeParameters)
        {
            commands = new SynchronizeOpenAPIQueryCommands(synchronizeParameters);
        }

        public override SynchronizeOpenAPIQueryCommands Commands
        {
            get
            {
                return commands;
            }
        }

        private HashSet<string> OperationsToImport
        {
            get
            {
                if (operationsToImport == null)
                {
                    // Param4 is a comma-separated list whose entries are only trimmed, so "get,
                    // POST" gives {"get","POST"} and matches just POST operations, because the
                    // comparison side is upper-cased; an empty Param4 gives {""}, which matches
                    // nothing.
                    operationsToImport = SynchronizeParameters?
                        .Param4?
                        .Split(',')
                        .Select(x => x.Trim())
                        .ToHashSet();
                }

                return operationsToImport;
            }
        }

        private List<OpenAPIPathOperationItem> OpenAPIPathOperationItems
        {
            get
            {
                if (openAPIPathOperationItems == null)
                {
                    // The operation type is compared by its upper-cased enum name, e.g.
                    // OperationType.Get becomes "GET". If the metadata object is not an
                    // OpenApiDocument, the list stays null, every public step reports failure, and
                    // the check is repeated on each access.
                    openAPIPathOperationItems = SynchronizeParameters.MetadataObject is OpenApiDocument openApiDocument
                                            ? OpenAPIPathOperationItem.FromOpenAPIDocument(openApiDocument)
                                                                        .Where(x => OperationsToImport == null || OperationsToImport.Contains(x.OperationType.ToString().ToUpper()))
                                                                        .ToList()
                                            : null;
                }

                return openAPIPathOperationItems;
            }
        }

        private List<OpenAPIPathOperationItem> OpenAPIPathOperationItemsFiltered
        {
            get
            {
                if (openAPIPathOperationItemsFiltered == null)
                {
                    // Filters by operation name against the connection object filter; this assumes
                    // OpenAPIPathOperationItems is non-null, which every caller checks first.
                    openAPIPathOperationItemsFiltered = OpenAPIPathOperationItems
                                                        .Where(item => !SynchronizeParameters.IsObjectFilteredOut(item.Name, Shared.Enums.FilterObjectTypeEnum.FilterObjectType.Connection))
                                                        .ToList();
                }

                return openAPIPathOperationItemsFiltered;
            }
        }

        public override bool CountObjects(ImportQuery query)
        {
            if (OpenAPIPathOperationItems == null)
                return false;

            // Counts operations after the method filter but before the object filter, so this can
            // exceed the number of objects later returned.
            int objectsCount = OpenAPIPathOperationItems.Count();
            ReadCount(Shared.Enums.SharedObjectTypeEnum.ObjectType.SingleObject, objectsCount);

            return true;
        }

        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            // The query and objectsToSynchronize arguments are not used; columns are derived from
            // every filtered operation.
            if (OpenAPIPathOperationItems == null)
                return new ColumnsSynchronizationResult(false);

            List<ColumnSynchronizationObject> columns = new List<ColumnSynchronizationObject>();

            foreach (var pathOperationItem in OpenAPIPathOperationItemsFiltered)
            {
                AddColumns(columns, pathOperationItem, SynchronizeParameters.ImportDatabaseRow.Name);
            }

            return new ColumnsSynchronizationResult(true, columns);
        }

        private static void AddColumns(List<ColumnSynchronizationObject> columns, OpenAPIPathOperationItem pathOperationItem, string databaseName)
        {
            var inputColumns = ProcessOpenAPIModels.GetInputColumns(pathOperationItem, databaseName);
            var outputColumns = ProcessOpenAPIModels.GetOutputColumns(pathOperationItem, databaseName);
            // Reversing the joined sequence puts the output columns first, each group in reverse,
            // e.g. inputs [a,b] and outputs [c,d] give [d,c,b,a].
            columns.AddRange(inputColumns.Concat(outputColumns).Reverse());
        }

        /// <summary>
        /// The OpenAPI source has no dependencies, so this reports success with no data.
        /// </summary>
        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }

        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            if (OpenAPIPathOperationItems == null)
                return new ObjectsSynchronizationResult(false, importedObjects);

            // Select is deferred, so the projection and the description lookup run only when the
            // result enumerates its objects; operations have no schema, hence the empty string.
            var objects = OpenAPIPathOperationItemsFiltered.Select(item => new ObjectSynchronizationObject
            {
                DatabaseName = SynchronizeParameters.ImportDatabaseRow.Name,
                Name = item.Name,
                Schema = string.Empty,
                Type = ProcessOpenAPIModels.apiObjectType,
                Subtype = ProcessOpenAPIModels.apiObjectSubType,
                Description = GetOperationDescription(item)
            });
            return new ObjectsSynchronizationResult(true, objects);
        }

        private static string GetOperationDescription(OpenAPIPathOperationItem pathOperationItem)
        {
            // Takes the first non-empty text in the order operation description, operation
            // summary, path item description, path item summary; the last may be null or empty.
            if(!string.IsNullOrEmpty(pathOperationItem.Operation?.Description))
            {
                return pathOperationItem.Operation.Description;
            }
            else if (!string.IsNullOrEmpty(pathOperationItem.Operation?.Summary))
            {
                return pathOperationItem.Operation.Summary;
            }
            if(!string.IsNullOrEmpty(pathOperationItem.PathItem?.Description))
            {
                return pathOperationItem.PathItem.Description;
            }
            else
            {
                return pathOperationItem.PathItem?.Summary;
            }
        }

        /// <summary>
        /// Parameters, relations, triggers and unique constraints have no OpenAPI equivalent here,
        /// so each reports success with no data.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            return new ParametersSynchronizationResult(true);
        }

        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new RelationsSynchronizationResult(true);
        }

        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }

        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new UniqueConstraintsSynchronizationResult(true);
        }
    }
}
