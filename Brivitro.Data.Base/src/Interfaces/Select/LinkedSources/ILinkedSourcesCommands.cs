/*
 * Declares queries for linked sources: full menu listings, or listings by database or by source
 * database; a single source by id; description-free listings by database, domain or area; and a
 * synchronization listing. Only the full menu listing has a Task-returning form, and no member
 * takes a CancellationToken.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using Brivitro.Data.Base.Commands.Parameters.Types.Synchronization;
using Brivitro.Model.Data.LinkedSources;

namespace Brivitro.Data.Base.Interfaces.Select.LinkedSources
{
    public interface ILinkedSourcesCommands
    {
        List<LinkedSourceObjectForMenuObject> GetAllLinkedSourcesForMenu(DbTransaction transaction = null);
        Task<List<LinkedSourceObjectForMenuObject>> GetAllLinkedSourcesForMenuAsync(DbTransaction transaction = null);
        List<LinkedSourceObjectForMenuObject> GetLinkedSourcesForMenuByDatabase(int? databaseId, DbTransaction transaction = null);
        List<LinkedSourceObjectForMenuObject> GetLinkedSourcesForMenuBySourceDB(int? sourceDatabaseId, DbTransaction transaction = null);
        LinkedSourceObject GetLinkedSource(int linkedSourceId, DbTransaction transaction = null);
        List<LinkedSourceObjectWithoutDescription> GetLinkedSourcesByDatabaseWithoutDescription(int databaseId, DbTransaction transaction = null);
        /// <summary>
        /// documentationId is an optional nullable int placed before the transaction. A caller
        /// passing a transaction positionally must therefore also pass documentationId, or use a
        /// named argument.
        /// </summary>
        List<LinkedSourceObjectWithoutDescription> GetLinkedSourcesByDomainWithoutDescription(int domainId, bool isTreeView, bool includeNestedAreas, int? documentationId = default, DbTransaction transaction = null);
        List<LinkedSourceObjectWithoutDescription> GetLinkedSourcesByAreaWithoutDescription(int areaId, bool isTreeView, bool includeNestedAreas, int? documentationId = default, DbTransaction transaction = null);
        /// <summary>
        /// Returns LinkedSourceForSynchronization, a type from the synchronization parameter
        /// namespace, for a required database id and a source string.
        /// </summary>
        List<LinkedSourceForSynchronization> GetLinkedSourcesForSynchronization(int databaseId, string source, DbTransaction transaction = null);
    }
}
