/*
 * Declares the repository over WorkflowStatusHistory with one write that records a status entry
 * for an object by its id and type. The status name is optional, so callers may pass only the
 * status id.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public  interface IWorkflowStatusHistoryRepository : IRepository<WorkflowStatusHistory>
    {
        void InsertWorkflowHistoryEntry(
            int objectId,
            SharedObjectTypeEnum.ObjectType objectType,
            int statusId,
            string statusName = null);
    }
}
