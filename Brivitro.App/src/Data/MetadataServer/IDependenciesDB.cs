using System;
using System.Collections.Generic;
using Brivitro.App.Data.MetadataServer.Model;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.MetadataServer
{
    /// <summary>
    /// Repository of dependencies between documented objects, used to build uses and used-by trees.
    /// </summary>
    public interface IDependenciesDB : IRepository<Dependencies>
    {
        /// <summary>
        ///     Actualizes dependencies for documentation with given id
        /// </summary>
        /// <param name="dependencies">Dependencies to actualize</param>
        /// <param name="documentationId">Id of documentation to actualize dependencies for</param>
        bool ActualizeDependencies(IEnumerable<DependencyRow> dependencies, int documentationId, System.Windows.Forms.Form owner = null);

        /// <summary>
        /// Removes dependencies that were added by users rather than imported.
        /// </summary>
        void DeleteUserDependencies(IEnumerable<DependencyRow> dependencies);

        /// <summary>
        /// Fills in given row with objects that use it, calls itself for children
        /// </summary>
        /// <param name="node">Node to fill with children</param>
        /// <param name="currentDatabase">Current database info</param>
        /// <param name="notDeletedOnly">Return only not deleted objects</param>
        /// <param name="currentLevel">Current level of recursion</param>
        /// <param name="maxLevel">Max levels number, set to null for maximum</param>
        void FillUsedBy(DependencyRow node, DatabaseInfo currentDatabase, bool notDeletedOnly, int? currentLevel = null, int? maxLevel = null);

        /// <summary>
        /// Fills in given row with objects that it uses, calls itself for children
        /// </summary>
        /// <param name="node">Node to fill with children</param>
        /// <param name="currentDatabase">Current database info</param>
        /// <param name="notDeletedOnly">Return only not deleted objects</param>
        /// <param name="currentLevel">Current level of recursion</param>
        /// <param name="maxLevel">Max levels number, set to null for maximum</param>
        void FillUses(DependencyRow node, DatabaseInfo currentDatabase, bool notDeletedOnly, int? currentLevel = null, int? maxLevel = null);

        /// <summary>
        /// Gets list of objects that use given one
        /// </summary>
        /// <param name="server">Server name</param>
        /// <param name="database">Database name</param>
        /// <param name="databaseTitle">Database title</param>
        /// <param name="hasMultipleSchemas">Flag indicating multiple database schemas</param>
        /// <param name="showSchema">Flah indicating if schema should be shown for object names</param>
        /// <param name="schema">Schema name</param>
        /// <param name="name">Object name</param>
        /// <param name="title">Object title</param>
        /// <param name="objectSource">Source of object type, e.g. MS_Description</param>
        /// <param name="objectType">Type of object, e.g. VIEW</param>
        /// <param name="objectSubtype">Subtype of object, e.g. TRIGGER</param>
        /// <param name="source">Source of object connection</param>
        /// <param name="objectId">Database Object id</param>
        /// <param name="notDeletedOnly">Get only objects that are not deleted</param>
        /// <param name="currentLevel">Current level of objects</param>
        /// <param name="maxLevel">Max levels number, set to null for maximum</param>
        /// <param name="notEmptyRootOnly">Flag to show only objects that are referenced by columns that have title or description</param>
        List<DependencyRow> GetUsedBy(int? databaseId, SharedDatabaseTypeEnum.DatabaseType? databaseType, string server, string database, string databaseTitle, bool? hasMultipleSchemas, bool? showSchema, bool? showSchemaOverride, bool contextShowSchema, string schema, string name, string title,
            string objectSource, SharedObjectTypeEnum.ObjectType objectType, SharedObjectSubtypeEnum.ObjectSubtype objectSubtype,
            string source, DatabaseInfo currentDatabase, int objectId, bool notDeletedOnly, int? currentLevel = 1, int? maxLevel = null, bool notEmptyRootOnly = false);

        /// <summary>
        /// Overload without database id, type and showSchema, for callers that only know server and
        /// database names.
        /// </summary>
        List<DependencyRow> GetUsedBy(string server, string database, string databaseTitle, bool? hasMultipleSchemas, bool? showSchemaOverride, bool contextShowSchema, string schema, string name, string title,
            string objectSource, SharedObjectTypeEnum.ObjectType objectType, SharedObjectSubtypeEnum.ObjectSubtype objectSubtype,
            string source, DatabaseInfo currentDatabase, int objectId, bool notDeletedOnly, int? currentLevel = 1, int? maxLevel = null, bool notEmptyRootOnly = false);

        /// <summary>
        /// Gets list of objects that given one uses
        /// </summary>
        /// <param name="server">Server name</param>
        /// <param name="database">Database name</param>
        /// <param name="databaseTitle">Database title</param>
        /// <param name="hasMultipleSchemas">Flag indicating multiple database schemas</param>
        /// <param name="showSchema">Flah indicating if schema should be shown for object names</param>
        /// <param name="schema">Schema name</param>
        /// <param name="name">Object name</param>
        /// <param name="title">Object title</param>
        /// <param name="objectSource">Source of object type, e.g. MS_Description</param>
        /// <param name="objectType">Type of object, e.g. VIEW</param>
        /// <param name="objectSubtype">Subtype of object, e.g. TRIGGER</param>
        /// <param name="source">Source of object connection</param>
        /// <param name="objectId">Database Object id</param>
        /// <param name="notDeletedOnly">Get only object that are not deleted</param>
        /// <param name="addTriggers">Add triggers in table's dependencies</param>
        /// <param name="currentLevel">Current level of objects</param>
        /// <param name="maxLevel">Max levels number, set to null for maximum</param>
        /// <param name="notEmptyRootOnly">Flag to show only objects that reference column that has title or description</param>
        /// <param name="notEmptyTriggersOnly">Flag to show only triggers that have title or description</param>
        List<DependencyRow> GetUses(int? databaseId, SharedDatabaseTypeEnum.DatabaseType? databaseType, string server, string database, string databaseTitle, bool? hasMultipleSchemas, bool? showSchema, bool? showSchemaOverride, bool contextShowSchema, string schema, string name, string title,
            string objctSource, SharedObjectTypeEnum.ObjectType objectType, SharedObjectSubtypeEnum.ObjectSubtype objectSubtype,
            string source, DatabaseInfo currentDatabase, int objectId, bool notDeletedOnly,bool addTriggers = true, int? currentLevel = 1, int? maxLevel = null, bool notEmptyRootOnly = false, bool notEmptyTriggersOnly = false);

        /// <summary>
        /// Overload without database id and type; keeps the trigger defaults of the fuller
        /// overload.
        /// </summary>
        List<DependencyRow> GetUses(string server, string database, string databaseTitle, bool? hasMultipleSchemas, bool? showSchema, bool? showSchemaOverride, bool contextShowSchema, string schema, string name, string title,
            string objctSource, SharedObjectTypeEnum.ObjectType objectType, SharedObjectSubtypeEnum.ObjectSubtype objectSubtype,
            string source, DatabaseInfo currentDatabase, int objectId, bool notDeletedOnly, bool addTriggers=true, int? currentLevel = 1, int? maxLevel = null, bool notEmptyRootOnly = false, bool notEmptyTriggersOnly = false);

        /// <summary>
        /// Checks whether the current user has permission for the named object.
        /// </summary>
        bool HasPermissionForObject(string objectName);

        /// <summary>
        ///     Insert a list of dependencies
        /// </summary>
        void InsertDependencies(IEnumerable<DependencyRow> dependencies);

        /// <summary>
        /// Returns the new dependency id, or null when none is produced; types are passed as
        /// strings.
        /// </summary>
        int? InsertDependency(string referencingServer, string referencingDatabase, string referencingSchema, string referencingName, string referencingType, string referencedServer, string referencedDatabase, string referencedSchema, string referencedName, string referencedType, string dependencyType);

        /// <summary>
        /// Renames user dependencies that point to the given object so they follow a schema or name
        /// change.
        /// </summary>
        void UpdateUserDependencies(string newSchema, string newName, string server, string database, string schema, string name, string type);
    }
}
