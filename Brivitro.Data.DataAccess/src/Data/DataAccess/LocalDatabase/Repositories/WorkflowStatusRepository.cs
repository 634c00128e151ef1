/*
 * Repository for WorkflowStatuses rows that maps statuses to WorkflowStatusModel, either all of
 * them or those of one workflow.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Workflows;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    sealed public class WorkflowStatusRepository : Repository<WorkflowStatuses>, IWorkflowStatusRepository
    {
        public WorkflowStatusRepository(RepositoryDbContext dbContext) : base(dbContext) { }
        /// <summary>
        /// Kept as IQueryable so callers' filters still translate into the SQL query instead of
        /// running in memory.
        /// </summary>
        private IQueryable<WorkflowStatusModel> GetStatusModels()
        {
            return table.Select(status => new WorkflowStatusModel()
            {
                WorkflowId = status.WorkflowId,
                WorkflowStatusId = status.WorkflowStatusId,
                Name = status.Name,
                Sort = status.Sort,
                Description = status.Description,
                ColorLightTheme = status.ColorLightTheme,
                ColorDarkTheme = status.ColorDarkTheme
            });
        }
        public List<WorkflowStatusModel> GetAllStatusModels()
        {
            return GetStatusModels().ToList();
        }

        public List<WorkflowStatusModel> GetStatusModelsByWorkflow(int workflowId)
        {
            // The WorkflowId condition becomes a SQL WHERE on the projected column, so only that
            // workflow's statuses are loaded.
            return GetStatusModels().Where(status => status.WorkflowId == workflowId).ToList();
        }
    }
}
