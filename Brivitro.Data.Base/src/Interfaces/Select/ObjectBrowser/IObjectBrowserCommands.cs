/*
 * Declares object-browser queries. Some list menu objects by one database id or by a list of ids.
 * Others find the objects related to a procedure, a view or a process script, returned as id and
 * type pairs.
 */
using Brivitro.Model.Data.Common.Objects;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Data.Base.Interfaces.Select.ObjectBrowser
{
    public interface IObjectBrowserCommands
    {
        List<ObjectForMenuObject> GetObjectsByDatabaseId(int? databaseId = null, DbTransaction transaction = null);
        /// <summary>
        /// In the async forms the CancellationToken comes first because the parameters after it are
        /// optional, and C# requires optional parameters to follow required ones.
        /// </summary>
        Task<List<ObjectForMenuObject>> GetObjectsByDatabaseIdAsync(CancellationToken cancellationToken, int? databaseId = null, DbTransaction transaction = null);
        List<ObjectForMenuObject> GetObjectsByDatabaseIDs(List<int> databaseIDs = null, DbTransaction transaction = null);
        Task<List<ObjectForMenuObject>> GetObjectsByDatabaseIDsAsync(CancellationToken cancellationToken, List<int> databaseIDs = null, DbTransaction transaction = null);
        Task<List<ObjectIdWithType>> GetObjectRelatedObjectsByProcedureIdAsync(CancellationToken cancellationToken, int procedureId, DbTransaction transaction = null);
        Task<List<ObjectIdWithType>> GetObjectRelatedObjectsByViewIdAsync(CancellationToken cancellationToken, int viewId, DbTransaction transaction = null);
        /// <summary>
        /// Unlike the procedure and view lookups, this one is synchronous and takes no
        /// CancellationToken.
        /// </summary>
        List<ObjectIdWithType> GetObjectRelatedTableIDsByProcessScript(int processId, DbTransaction transaction = null);

    }
}
