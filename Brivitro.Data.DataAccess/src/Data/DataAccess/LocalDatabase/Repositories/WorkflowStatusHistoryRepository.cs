/*
 * Adds workflow status history entries for an object; the entry is only staged in the context and
 * is written when the caller saves it.
 */
using Brivitro.Data.Base.Tools;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System.Linq;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    sealed public class WorkflowStatusHistoryRepository : Repository<WorkflowStatusHistory>, IWorkflowStatusHistoryRepository
    {
        public WorkflowStatusHistoryRepository(RepositoryDbContext dbContext) : base(dbContext) { }

        public void InsertWorkflowHistoryEntry(int objectId, SharedObjectTypeEnum.ObjectType objectType, int statusId, string statusName = null)
        {
            // When no name is given, it is read from WorkflowStatuses; First throws if no status
            // has this id.
            if(statusName == null)
                statusName = context.WorkflowStatuses.First(x => x.WorkflowStatusId == statusId).Name;

            var newHistoryModel = new WorkflowStatusHistory()
            {
                ObjectId = objectId,
                ObjectType = SharedObjectTypeEnum.TypeToString(objectType),
                Name = statusName,
                StatusId = statusId,
                CreatedBy = LoginStrategy.GetUserName()
            };
            context.WorkflowStatusHistories.Add(newHistoryModel);
        }
    }
}
