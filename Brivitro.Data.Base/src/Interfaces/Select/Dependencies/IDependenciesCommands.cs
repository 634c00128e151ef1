/*
 * Declares read queries for object dependencies within a documentation id. Each identifies an
 * object by server, database, schema, name and type strings. There are queries for what an object
 * uses, what uses it, and the relations and triggers involved.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.Dependencies;

namespace Brivitro.Data.Base.Interfaces.Select.Dependencies
{
    public interface IDependenciesCommands
    {
        List<UsesDependencyObject> GetUses(int documentationId,
            string referencingServer, string referencingDatabase, string referencingSchema, string referencingName, string referencingType, DbTransaction transaction = null);
        /// <summary>
        /// Only this query takes a notWithStatus filter. Its type argument is still named
        /// referencingType.
        /// </summary>
        List<UsedByDependencyObject> GetUsedBy(int documentationId,
            string referencedServer, string referencedDatabase, string referencedSchema, string referencedName, string referencingType, string notWithStatus, DbTransaction transaction = null);
        /// <summary>
        /// objectId is nullable for the relation queries but required for the trigger query below.
        /// </summary>
        List<RelationDependencyObject> GetRelationsForUses(int documentationId, int? objectId,
            string referencingServer, string referencingDatabase, string referencingSchema, string referencingName, string referencingType, DbTransaction transaction = null);
        List<RelationDependencyObject> GetRelationsForUsedBy(int documentationId, int? objectId,
            string referencedServer, string referencedDatabase, string referencedSchema, string referencedName, string referencedType, DbTransaction transaction = null);
        List<TriggerUsesDependencyObject> GetTriggersForUses(int documentationId, int objectId,
            string referencingServer, string referencingDatabase, string referencingSchema, string referencingName, string referencingType, DbTransaction transaction = null);
    }
}
