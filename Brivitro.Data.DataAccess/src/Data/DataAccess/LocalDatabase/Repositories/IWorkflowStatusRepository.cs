/*
 * Declares the repository over WorkflowStatuses, returning WorkflowStatusModel lists either
 * unfiltered or for a single workflow id.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Workflows;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IWorkflowStatusRepository : IRepository<WorkflowStatuses>
    {

        List<WorkflowStatusModel> GetAllStatusModels();
        List<WorkflowStatusModel> GetStatusModelsByWorkflow(int workflowId);
    }
}
