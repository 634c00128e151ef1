/*
 * Declares commands that write dependency records between database objects, insert, update or
 * delete their descriptions, and rewrite the schema and name stored for an object on either side
 * of a dependency. Each method accepts an optional DbTransaction so that several writes can share
 * one.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Dependencies
{
    public interface IDependenciesCommands
    {
        void InsertDependencies(IEnumerable<Dependency> dependencies, DbTransaction transaction = null);
        /// <summary>
        /// Returns a nullable id, so callers must handle a null result instead of assuming the
        /// insert produced a key.
        /// </summary>
        int? InsertDependency(Dependency dependency, DbTransaction transaction = null);
        /// <summary>
        /// Performs the same insert with every field spelled out. The referencing side and the
        /// referenced side each take server, database, schema, name and type, in that order.
        /// </summary>
        int? InsertDependency(string referencingServer, string referencingDatabase, string referencingSchema, string referencingName,
            string referencingType, string referencedServer, string referencedDatabase, string referencedSchema, string referencedName,
            string referencedType, bool isCallerDependent, bool isAmbiguous, string dependencyType,
            string status, string source, DbTransaction transaction = null);
        void DeleteUserDependencies(IEnumerable<int> dependenciesIds, DbTransaction transaction = null);
        void InsertOrUpdateDependencyDescriptions(DependencyDescriptions item, DbTransaction transaction = null);
        void InsertOrUpdateDependenciesDescriptions(DependencyDescriptions[] items, DbTransaction transaction = null);
        void DeleteDependencyDescriptions(DependencyDescriptions[] items, DbTransaction transaction = null);
        /// <summary>
        /// The new schema and name come first, followed by server, database, schema, name and type,
        /// which identify the object as it is currently stored. The UsedBy variant below has the
        /// identical parameter list.
        /// </summary>
        void UpdateUsesDependenciesNameAndSchema(string newSchema, string newName, string server, string database,
            string schema, string name, string type, DbTransaction transaction = null);
        void UpdateUsedByDependenciesNameAndSchema(string newSchema, string newName, string server, string database, 
            string schema, string name, string type, DbTransaction transaction = null);
    }
}
