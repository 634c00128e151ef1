/*
 * Builds dependency trees for one documented object and writes dependency rows. GetUses and
 * GetUsedBy create a root row from the given object, then FillUses or FillUsedBy load its children
 * through Commands.Select.Dependencies and recurse into every child of the dependency kind. A path
 * of case-insensitive keys from GetKey stops cycles, and maxLevel bounds the depth. The
 * manipulation members replace the imported dependencies of a documentation, add or delete user
 * dependencies, follow renames of objects and check SELECT permission through the EF context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Data.MetadataServer.Model;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Dependencies;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.App.Data.MetadataServer
{
    /// <summary>
    /// Uses the EF context of the Repository base for the documentation lookup, DeleteWhere and the
    /// permission query, and Commands for reading and writing dependency rows.
    /// </summary>
    public sealed class DependenciesDB : Repository<Dependencies>, IDependenciesDB
    {
        // Status of a dependency that was imported and still exists in the source.
        private const string ACTIVE_STATUS = "A";

        public DependenciesDB(RepositoryDbContext context) : base(context) { }

        #region trees

        /// <summary>
        /// Returns a list holding only the root, whose Children carry the whole tree; each call
        /// starts with an empty path.
        /// </summary>
        public List<DependencyRow> GetUses(int? databaseId, SharedDatabaseTypeEnum.DatabaseType? databaseType, string server, string database, string databaseTitle, bool? hasMultipleSchemas, bool? showSchema, bool? showSchemaOverride, bool contextShowSchema, string schema, string name, string title,
            string objctSource, SharedObjectTypeEnum.ObjectType objectType, SharedObjectSubtypeEnum.ObjectSubtype objectSubtype,
            string source, DatabaseInfo currentDatabase, int objectId, bool notDeletedOnly, bool addTriggers = true, int? currentLevel = 1, int? maxLevel = null, bool notEmptyRootOnly = false, bool notEmptyTriggersOnly = false)
        {
            DependencyRow root = CreateRoot(databaseId, databaseType, server, database, databaseTitle, hasMultipleSchemas, showSchema, showSchemaOverride,
                schema, name, title, objectType, objectSubtype, source, objectId, currentLevel);
            // The path set ignores case, so keys that differ only in case stand for the same
            // object.
            FillUses(root, currentDatabase, notDeletedOnly, new HashSet<string>(StringComparer.OrdinalIgnoreCase), addTriggers, notEmptyTriggersOnly, currentLevel, maxLevel);

            // With notEmptyRootOnly the object is shown only when it has something to show.
            if (notEmptyRootOnly && root.Children.Count == 0)
                return new List<DependencyRow>();
            return new List<DependencyRow> { root };
        }

        public List<DependencyRow> GetUses(string server, string database, string databaseTitle, bool? hasMultipleSchemas, bool? showSchema, bool? showSchemaOverride, bool contextShowSchema, string schema, string name, string title,
            string objctSource, SharedObjectTypeEnum.ObjectType objectType, SharedObjectSubtypeEnum.ObjectSubtype objectSubtype,
            string source, DatabaseInfo currentDatabase, int objectId, bool notDeletedOnly, bool addTriggers = true, int? currentLevel = 1, int? maxLevel = null, bool notEmptyRootOnly = false, bool notEmptyTriggersOnly = false)
        {
            // The documentation id and database type come from currentDatabase and are null
            // without it.
            return GetUses(currentDatabase?.DocumentationId, currentDatabase?.DatabaseType, server, database, databaseTitle, hasMultipleSchemas, showSchema, showSchemaOverride,
                contextShowSchema, schema, name, title, objctSource, objectType, objectSubtype, source, currentDatabase, objectId, notDeletedOnly, addTriggers,
                currentLevel, maxLevel, notEmptyRootOnly, notEmptyTriggersOnly);
        }

        public List<DependencyRow> GetUsedBy(int? databaseId, SharedDatabaseTypeEnum.DatabaseType? databaseType, string server, string database, string databaseTitle, bool? hasMultipleSchemas, bool? showSchema, bool? showSchemaOverride, bool contextShowSchema, string schema, string name, string title,
            string objectSource, SharedObjectTypeEnum.ObjectType objectType, SharedObjectSubtypeEnum.ObjectSubtype objectSubtype,
            string source, DatabaseInfo currentDatabase, int objectId, bool notDeletedOnly, int? currentLevel = 1, int? maxLevel = null, bool notEmptyRootOnly = false)
        {
            DependencyRow root = CreateRoot(databaseId, databaseType, server, database, databaseTitle, hasMultipleSchemas, showSchema, showSchemaOverride,
                schema, name, title, objectType, objectSubtype, source, objectId, currentLevel);
            // Used-by trees never get trigger children.
            FillUsedBy(root, currentDatabase, notDeletedOnly, new HashSet<string>(StringComparer.OrdinalIgnoreCase), currentLevel, maxLevel);

            if (notEmptyRootOnly && root.Children.Count == 0)
                return new List<DependencyRow>();
            return new List<DependencyRow> { root };
        }

        public List<DependencyRow> GetUsedBy(string server, string database, string databaseTitle, bool? hasMultipleSchemas, bool? showSchemaOverride, bool contextShowSchema, string schema, string name, string title,
            string objectSource, SharedObjectTypeEnum.ObjectType objectType, SharedObjectSubtypeEnum.ObjectSubtype objectSubtype,
            string source, DatabaseInfo currentDatabase, int objectId, bool notDeletedOnly, int? currentLevel = 1, int? maxLevel = null, bool notEmptyRootOnly = false)
        {
            // Unlike the GetUses overload, the showSchema value is taken from currentDatabase
            // instead of a parameter.
            return GetUsedBy(currentDatabase?.DocumentationId, currentDatabase?.DatabaseType, server, database, databaseTitle, hasMultipleSchemas, currentDatabase?.ShowSchema,
                showSchemaOverride, contextShowSchema, schema, name, title, objectSource, objectType, objectSubtype, source, currentDatabase, objectId, notDeletedOnly,
                currentLevel, maxLevel, notEmptyRootOnly);
        }

        public void FillUses(DependencyRow node, DatabaseInfo currentDatabase, bool notDeletedOnly, int? currentLevel = null, int? maxLevel = null)
        {
            // Expands one node with a fresh path, always adding triggers and keeping those without
            // a title or description.
            FillUses(node, currentDatabase, notDeletedOnly, new HashSet<string>(StringComparer.OrdinalIgnoreCase), true, false, currentLevel, maxLevel);
        }

        public void FillUsedBy(DependencyRow node, DatabaseInfo currentDatabase, bool notDeletedOnly, int? currentLevel = null, int? maxLevel = null)
        {
            FillUsedBy(node, currentDatabase, notDeletedOnly, new HashSet<string>(StringComparer.OrdinalIgnoreCase), currentLevel, maxLevel);
        }

        private void FillUses(DependencyRow node, DatabaseInfo currentDatabase, bool notDeletedOnly, HashSet<string> path,
            bool addTriggers, bool notEmptyTriggersOnly, int? currentLevel, int? maxLevel)
        {
            // With currentLevel 1 and maxLevel 2, the root and its level-2 children are expanded
            // and the level-3 rows are added without children. Both early returns leave the path
            // untouched: the level test comes first, and a failed Add adds nothing.
            int level = currentLevel ?? 1;
            // The objects of the last level are shown without their children; an object already on
            // the path is not expanded again, so circular dependencies end.
            if ((maxLevel != null && level > maxLevel) || !path.Add(GetKey(node)))
                return;

            // A node carries its own database from CreateRoot or CreateRow; currentDatabase is
            // only the fallback.
            DatabaseInfo nodeDatabase = node.RowDatabase ?? currentDatabase;
            // The destination documentation id wins over that of the node's database; -1 is passed
            // when neither is known.
            int documentationId = node.DestinationDatabaseId ?? nodeDatabase?.DocumentationId ?? -1;
            string server = nodeDatabase?.Server;
            string database = nodeDatabase?.Database;

            var children = new List<DependencyRow>();
            // With notDeletedOnly, rows whose status equals
            // CommonDBSupport.GetNotStatusValue(true) are dropped after loading.
            children.AddRange(Commands.Select.Dependencies.GetUses(documentationId, server, database, node.Schema, node.Name, node.Type)
                .Where(x => !notDeletedOnly || x.Status != CommonDBSupport.GetNotStatusValue(true))
                .Select(x => CreateRow(x, nodeDatabase, level + 1, DependencyRow.DependencyNodeCommonType.Dependency)));
            // Relations are looked up by ObjectId as well as by server, database, schema, name and
            // type.
            children.AddRange(Commands.Select.Dependencies.GetRelationsForUses(documentationId, node.ObjectId, server, database, node.Schema, node.Name, node.Type)
                .Where(x => !notDeletedOnly || x.Status != CommonDBSupport.GetNotStatusValue(true))
                .Select(x => CreateRelationRow(x, nodeDatabase, level + 1)));
            // Triggers are only looked up for a node with a known ObjectId; with
            // notEmptyTriggersOnly, only those with a title or a description are kept.
            if (addTriggers && node.ObjectId != null)
            {
                children.AddRange(Commands.Select.Dependencies.GetTriggersForUses(documentationId, node.ObjectId.Value, server, database, node.Schema, node.Name, node.Type)
                    .Where(x => !notDeletedOnly || x.Status != CommonDBSupport.GetNotStatusValue(true))
                    .Where(x => !notEmptyTriggersOnly || !string.IsNullOrWhiteSpace(x.Title) || !string.IsNullOrWhiteSpace(x.Description))
                    .Select(x => CreateRow(x, nodeDatabase, level + 1, DependencyRow.DependencyNodeCommonType.Dependency)));
            }
            // Children are stored before the recursion, and each child call fills that child's own
            // Children.
            node.Children = children;

            // Relations end the branch; dependencies are followed further.
            foreach (DependencyRow child in children.Where(x => x.DependencyCommonType == DependencyRow.DependencyNodeCommonType.Dependency))
            {
                FillUses(child, currentDatabase, notDeletedOnly, path, addTriggers, notEmptyTriggersOnly, level + 1, maxLevel);
            }
            // Removing the key after the children lets the same object appear on separate
            // branches; only its own ancestors block it.
            path.Remove(GetKey(node));
        }

        private void FillUsedBy(DependencyRow node, DatabaseInfo currentDatabase, bool notDeletedOnly, HashSet<string> path, int? currentLevel, int? maxLevel)
        {
            int level = currentLevel ?? 1;
            if ((maxLevel != null && level > maxLevel) || !path.Add(GetKey(node)))
                return;

            DatabaseInfo nodeDatabase = node.RowDatabase ?? currentDatabase;
            int documentationId = node.DestinationDatabaseId ?? nodeDatabase?.DocumentationId ?? -1;
            string server = nodeDatabase?.Server;
            string database = nodeDatabase?.Database;

            var children = new List<DependencyRow>();
            // Here the status rule is passed to the command instead of being applied afterwards;
            // relations are still filtered after loading.
            children.AddRange(Commands.Select.Dependencies.GetUsedBy(documentationId, server, database, node.Schema, node.Name, node.Type,
                    CommonDBSupport.GetNotStatusValue(notDeletedOnly))
                .Select(x => CreateRow(x, nodeDatabase, level + 1, DependencyRow.DependencyNodeCommonType.Dependency)));
            children.AddRange(Commands.Select.Dependencies.GetRelationsForUsedBy(documentationId, node.ObjectId, server, database, node.Schema, node.Name, node.Type)
                .Where(x => !notDeletedOnly || x.Status != CommonDBSupport.GetNotStatusValue(true))
                .Select(x => CreateRelationRow(x, nodeDatabase, level + 1)));
            node.Children = children;

            foreach (DependencyRow child in children.Where(x => x.DependencyCommonType == DependencyRow.DependencyNodeCommonType.Dependency))
            {
                FillUsedBy(child, currentDatabase, notDeletedOnly, path, level + 1, maxLevel);
            }
            path.Remove(GetKey(node));
        }

        /// <summary>
        /// Id and ObjectId are both the object id, and Type and Subtype hold the string forms that
        /// the dependency commands and GetKey compare.
        /// </summary>
        private static DependencyRow CreateRoot(int? databaseId, SharedDatabaseTypeEnum.DatabaseType? databaseType, string server, string database, string databaseTitle,
            bool? hasMultipleSchemas, bool? showSchema, bool? showSchemaOverride, string schema, string name, string title,
            SharedObjectTypeEnum.ObjectType objectType, SharedObjectSubtypeEnum.ObjectSubtype objectSubtype, string source, int objectId, int? currentLevel)
        {
            return new DependencyRow()
            {
                Id = objectId,
                ObjectId = objectId,
                Schema = schema,
                Name = name,
                Title = title,
                Type = SharedObjectTypeEnum.TypeToString(objectType),
                Subtype = SharedObjectSubtypeEnum.TypeToString(objectType, objectSubtype),
                Source = source,
                Level = currentLevel ?? 1,
                DestinationDatabaseId = databaseId,
                DependencyCommonType = DependencyRow.DependencyNodeCommonType.Dependency,
                RowDatabase = new DatabaseInfo()
                {
                    DocumentationId = databaseId,
                    DatabaseType = databaseType,
                    Server = server,
                    Database = database,
                    DatabaseTitle = databaseTitle,
                    HasMultipleSchemas = hasMultipleSchemas,
                    ShowSchema = showSchema,
                    ShowSchemaOverride = showSchemaOverride
                }
            };
        }

        /// <summary>
        /// A dependency with a server but no DatabaseId gets its own DatabaseInfo with a null
        /// DocumentationId, so when FillUses expands it, both DestinationDatabaseId and the node's
        /// database give null and -1 is used.
        /// </summary>
        private static DependencyRow CreateRow(DependencyObjectBase item, DatabaseInfo parentDatabase, int level, DependencyRow.DependencyNodeCommonType commonType)
        {
            // An object outside any documentation keeps the server and database named by the
            // dependency itself.
            DatabaseInfo database = item.DatabaseId == null && item.Server == null && item.Database == null
                ? parentDatabase
                : new DatabaseInfo()
                {
                    DocumentationId = item.DatabaseId,
                    DatabaseType = SharedDatabaseTypeEnum.StringToType(item.DatabaseType),
                    Server = item.Server,
                    Database = item.Database,
                    DatabaseTitle = item.DatabaseTitle,
                    HasMultipleSchemas = item.DatabaseHasMultipleSchemas,
                    ShowSchema = item.DatabaseShowSchema,
                    ShowSchemaOverride = item.DatabaseShowSchemaOverride
                };

            // Id is the dependency's own id, which CreateRelationRow replaces; DestinationObjectId
            // repeats ObjectId.
            return new DependencyRow()
            {
                Id = item.DependencyId,
                ObjectId = item.ObjectId,
                DestinationObjectId = item.ObjectId,
                DestinationDatabaseId = item.DatabaseId,
                Schema = item.Schema,
                Name = item.Name,
                Title = item.Title,
                Description = item.Description,
                Type = item.ObjectType,
                Subtype = item.ObjectSubtype,
                Source = item.Source,
                DependencyType = item.DependencyType,
                IsCallerDependent = item.IsCallerDependent,
                IsAmbiguous = item.IsAmbiguous,
                Level = level,
                RowDatabase = database,
                DependencyCommonType = commonType
            };
        }

        private static DependencyRow CreateRelationRow(RelationDependencyObject item, DatabaseInfo parentDatabase, int level)
        {
            DependencyRow row = CreateRow(item, parentDatabase, level, DependencyRow.DependencyNodeCommonType.Relation);
            // A relation node stands for the relation: its id is the relation's, and the related
            // table is its destination.
            row.Id = item.TableRelationId;
            // An empty relation title keeps the object title taken from the dependency.
            if (!string.IsNullOrEmpty(item.RelationTitle))
                row.Title = item.RelationTitle;
            return row;
        }

        private static string GetKey(DependencyRow node)
        {
            // Nulls join as empty parts: server S, no database, schema dbo, name T and type TABLE
            // give S||dbo|T|TABLE.
            return string.Join("|", node.RowDatabase?.Server, node.RowDatabase?.Database, node.Schema, node.Name, node.Type);
        }

        #endregion trees

        #region manipulation

        public bool ActualizeDependencies(IEnumerable<DependencyRow> dependencies, int documentationId, Form owner = null)
        {
            try
            {
                // The documentation's host and name identify the referencing side of the
                // dependencies to replace.
                var documentation = context.Databases.FirstOrDefault(x => x.DatabaseId == documentationId);
                string server = documentation?.Host;
                string database = documentation?.Name;
                string userSource = UserTypeEnum.TypeToString(UserTypeEnum.UserType.User);

                // Imported dependencies of objects of this documentation are replaced by the given
                // ones; dependencies added by users stay.
                DeleteWhere(x => x.ReferencingServer == server && x.ReferencingDatabase == database && x.Source != userSource);
                // The delete has to run first: rows inserted here with the Database default source
                // meet its condition and would be removed by a later delete.
                InsertDependencies(dependencies, UserTypeEnum.TypeToString(UserTypeEnum.UserType.Database));
                return true;
            }
            catch (Exception ex)
            {
                // A failure in the lookup, the delete or the insert is shown with owner as parent
                // window and reported as false.
                GeneralExceptionHandling.Handle(ex, "Error while updating dependencies:", owner);
                return false;
            }
        }

        public void DeleteUserDependencies(IEnumerable<DependencyRow> dependencies)
        {
            // Rows without an Id are skipped, and the rest are deleted by id in a single call.
            Commands.Manipulation.Dependencies.DeleteUserDependencies(dependencies.Where(x => x.Id != null).Select(x => x.Id.Value).ToList());
        }

        public void InsertDependencies(IEnumerable<DependencyRow> dependencies)
        {
            // Rows without their own Source are stored as user dependencies.
            InsertDependencies(dependencies, UserTypeEnum.TypeToString(UserTypeEnum.UserType.User));
        }

        private void InsertDependencies(IEnumerable<DependencyRow> dependencies, string defaultSource)
        {
            // Every inserted row gets the active status, the string flags are read through IsTrue,
            // and the whole list is built before the single command call.
            Commands.Manipulation.Dependencies.InsertDependencies(dependencies.Select(x => new Dependency()
            {
                ReferencingObject = new DependencyDescriptionsObjectInformation()
                {
                    Server = x.ReferencingServer,
                    Database = x.ReferencingDatabaseName,
                    Schema = x.ReferencingSchemaName,
                    Name = x.ReferencingEntityName,
                    Type = x.ReferencingType
                },
                ReferencedObject = new DependencyDescriptionsObjectInformation()
                {
                    Server = x.ReferencedServer,
                    Database = x.ReferencedDatabaseName,
                    Schema = x.ReferencedSchemaName,
                    Name = x.ReferencedEntityName,
                    Type = x.ReferencedType
                },
                IsCallerDependant = IsTrue(x.IsCallerDependent),
                IsAmbiguous = IsTrue(x.IsAmbiguous),
                DependencyType = x.DependencyType,
                Status = ACTIVE_STATUS,
                Source = x.Source ?? defaultSource
            }).ToList());
        }

        /// <summary>
        /// Caller dependence and ambiguity are stored as false, and the result is the id returned
        /// by the command, which may be null.
        /// </summary>
        public int? InsertDependency(string referencingServer, string referencingDatabase, string referencingSchema, string referencingName, string referencingType, string referencedServer, string referencedDatabase, string referencedSchema, string referencedName, string referencedType, string dependencyType)
        {
            // Dependencies inserted one by one come from users.
            return Commands.Manipulation.Dependencies.InsertDependency(referencingServer, referencingDatabase, referencingSchema, referencingName, referencingType,
                referencedServer, referencedDatabase, referencedSchema, referencedName, referencedType, false, false, dependencyType,
                ACTIVE_STATUS, UserTypeEnum.TypeToString(UserTypeEnum.UserType.User));
        }

        public void UpdateUserDependencies(string newSchema, string newName, string server, string database, string schema, string name, string type)
        {
            // The renamed object may be on either side of a dependency.
            Commands.Manipulation.Dependencies.UpdateUsesDependenciesNameAndSchema(newSchema, newName, server, database, schema, name, type);
            Commands.Manipulation.Dependencies.UpdateUsedByDependenciesNameAndSchema(newSchema, newName, server, database, schema, name, type);
        }

        /// <summary>
        /// The interpolated string goes to SqlQuery as a FormattableString, so objectName is sent
        /// as a parameter, and the column is named Value because EF Core maps a scalar query to
        /// that column.
        /// </summary>
        public bool HasPermissionForObject(string objectName)
        {
            // HAS_PERMS_BY_NAME gives NULL or 0 without permission; only 1 counts.
            int? result = context.Database
                .SqlQuery<int?>($"SELECT HAS_PERMS_BY_NAME({objectName}, 'OBJECT', 'SELECT') AS [Value]")
                .AsEnumerable()
                .FirstOrDefault();
            return result == 1;
        }

        /// <summary>
        /// Only 1 or true in any case count: TRUE gives true, while yes, 0 and null give false.
        /// </summary>
        private static bool IsTrue(string value)
        {
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        #endregion manipulation
    }
}
