/*
 * Declares the repository over Workflows, whose one extra member returns the workflows mapped to
 * WorkflowModel objects.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Workflows;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IWorkflowRepository : IRepository<Workflows>
    {
        List<WorkflowModel> GetAllWorkflowModels();
    }
}
