/*
 * Repository for Workflows rows that lists every workflow as a WorkflowModel with only its id and
 * name.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Workflows;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class WorkflowRepository : Repository<Workflows>, IWorkflowRepository
    {
        public WorkflowRepository(RepositoryDbContext dbContext) : base(dbContext)
        {
        }

        public List<WorkflowModel> GetAllWorkflowModels()
        {
            // Selecting two columns keeps the query from loading whole entities.
            return table.Select(workflow => new WorkflowModel() { WorkflowId = workflow.WorkflowId, Name = workflow.Name }).ToList();
        }
    }
}
