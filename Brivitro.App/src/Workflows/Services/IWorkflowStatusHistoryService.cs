using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Workflows.Services
{
    /// <summary>
    /// Provides methods related to adding workflow status history entries
    /// </summary>
    public interface IWorkflowStatusHistoryService
    {
        /// <summary>
        /// Inserts single history entry
        /// </summary>
        /// <param name="objectId">Object's ID</param>
        /// <param name="objectType">Object's type</param>
        /// <param name="statusId">Valid status id or null to unlink</param>
        void InsertWorkflowHistoryEntry(int objectId, SharedObjectTypeEnum.ObjectType objectType, int? statusId);

        /// <summary>
        /// Saves multiple workflow entries for multiple objects of same type with the same status.
        /// <para> 
        /// Must be given valid workflow status ID and either valid workflow status name or null.
        /// If given id is null, then it doesn't put any status information (so OldStatusId won't be changed for such entries).
        /// </para>
        /// </summary>
        /// <param name="objectIds">List of object IDs. Can't be null</param>
        /// <param name="objectType">Objects' type</param>
        /// <param name="statusId">Valid status ID or null to unlink</param>
        /// <param name="statusName">Valid status name (Should match provided <paramref name="statusId"/>) or null (in case someone unlinks the workflow status)</param>
        void InsertWorkflowHistoryEntries(IEnumerable<int> objectIds, SharedObjectTypeEnum.ObjectType objectType, int? statusId, string statusName);

        /// <summary>
        /// Saves multiple workflow entries for multiple objects of same type. Uses the first item of the given <paramref name="objectIdsAndStatuses"/> tuple as the object's ID and the second item as a workflow status ID.
        /// <para>
        /// For removing statuses use overload with nullable IDs and use 'null'.
        /// </para>
        /// </summary>
        /// <param name="objectIdsAndStatuses">List of objects' IDs and chosen status ID pairs. Can't be null</param>
        /// <param name="objectType">Objects' type</param>
        void InsertWorkflowHistoryEntries(IEnumerable<(int objectId, int statusId)> objectIdsAndStatuses, SharedObjectTypeEnum.ObjectType objectType);

        /// <summary>
        /// Inserts single history entry. 
        /// <para>
        /// Must be given valid workflow status ID and valid workflow status name. If given ID is null, then it doesn't put any status information (so OldStatusId won't be changed for such entry).
        /// </para>
        /// </summary>
        /// <param name="objectId">Object's ID</param>
        /// <param name="objectType">Object's type</param>
        /// <param name="statusId">Valid status ID or null to unlink</param>
        /// <param name="statusName">Valid status name (Should match provided <paramref name="statusId"/>) or null (in case someone unlinks the workflow status)</param>
        void InsertWorkflowHistoryEntry(int objectId, SharedObjectTypeEnum.ObjectType objectType, int? statusId, string statusName);
    }
}
