/*
 * Reads object lists for the object browser menu and for object relations, with commands resolved
 * by the base class under the "Select.ObjectBrowser" prefix. Sync methods pick their command with
 * GetCurrentMethod. Async ones pass a name explicitly: either the sync method's name through
 * nameof, so both share one command, or a string through MethodName.GetMethodName. Rows are mapped
 * into ObjectForMenuObject or ObjectIdWithType lists, and an optional transaction is forwarded on
 * each call.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Data.Base.Interfaces.Select.ObjectBrowser;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Common.Objects;

namespace Brivitro.Data.Sql.Base.Commands.Select.ObjectBrowser
{
    public class ObjectBrowserCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IObjectBrowserCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        public ObjectBrowserCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Select.ObjectBrowser")
        { }

        public List<ObjectForMenuObject> GetObjectsByDatabaseId(int? databaseId = null, System.Data.Common.DbTransaction transaction = null)
        {
            // A null databaseId is still bound as a parameter, leaving the SQL to decide what no
            // id selects.
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForObjects<ObjectForMenuObject>();
        }

        public async Task<List<ObjectForMenuObject>> GetObjectsByDatabaseIdAsync(CancellationToken cancellationToken, int? databaseId = null, System.Data.Common.DbTransaction transaction = null)
        {
            // GetCurrentMethod inside an async method does not report GetObjectsByDatabaseIdAsync
            // itself, so the sync name is passed and both methods run the same command.
            return await GetCommand(nameof(GetObjectsByDatabaseId), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForObjectsAsync<ObjectForMenuObject>(cancellationToken);
        }

        /// <summary>
        /// The ids are joined into a comma list and substituted as text, not bound as a parameter;
        /// a null or empty list becomes NULL, which matches no documentation.
        /// </summary>
        public List<ObjectForMenuObject> GetObjectsByDatabaseIDs(List<int> databaseIDs = null, System.Data.Common.DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddCustomParameter("database_IDs", databaseIDs?.Count > 0 ? String.Join(",", databaseIDs) : "NULL")
                .ExecuteForObjects<ObjectForMenuObject>();
        }

        public async Task<List<ObjectForMenuObject>> GetObjectsByDatabaseIDsAsync(CancellationToken cancellationToken, List<int> databaseIDs = null, System.Data.Common.DbTransaction transaction = null)
        {
            // Builds the same text as GetObjectsByDatabaseIDs and reuses its command through
            // nameof, adding only cancellation.
            return await GetCommand(nameof(GetObjectsByDatabaseIDs), transaction)
                .AddCustomParameter("database_IDs", databaseIDs?.Count > 0 ? String.Join(",", databaseIDs) : "NULL")
                .ExecuteForObjectsAsync<ObjectForMenuObject>(cancellationToken);
        }

        public async Task<List<ObjectIdWithType>> GetObjectRelatedObjectsByProcedureIdAsync(CancellationToken cancellationToken, int procedureId, System.Data.Common.DbTransaction transaction = null)
        {
            // The command is looked up by the name MethodName.GetMethodName derives from this
            // string, and the procedure id is bound under the generic "object_id" parameter.
            return await GetCommand(Brivitro.Data.Base.Tools.MethodName.GetMethodName("GetObjectRelatedObjectsByProcedureIdAsync"), transaction)
              .AddParameter("object_id", procedureId)
              .ExecuteForObjectsAsync<ObjectIdWithType>(cancellationToken);
        }

        public async Task<List<ObjectIdWithType>> GetObjectRelatedObjectsByViewIdAsync(CancellationToken cancellationToken, int viewId, System.Data.Common.DbTransaction transaction = null)
        {
            // Mirrors the procedure lookup, binding the view id as "object_id" for the command
            // named by this string.
            return await GetCommand(MethodName.GetMethodName("GetObjectRelatedObjectsByViewIdAsync"), transaction)
              .AddParameter("object_id", viewId)
              .ExecuteForObjectsAsync<ObjectIdWithType>(cancellationToken);
        }

        public List<ObjectIdWithType> GetObjectRelatedTableIDsByProcessScript(int processId, System.Data.Common.DbTransaction transaction = null)
        {
            // Binds the process id as "process_id" and maps each row to an ObjectIdWithType,
            // synchronously and without cancellation.
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processId)
                .ExecuteForObjects<ObjectIdWithType>();
        }


    }
}
