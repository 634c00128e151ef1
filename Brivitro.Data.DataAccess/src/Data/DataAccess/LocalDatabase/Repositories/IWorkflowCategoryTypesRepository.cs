/*
 * Declares the repository over WorkflowsCategoryTypes, whose one extra member returns the category
 * types as a list of WorkflowCategoryTypeModel.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Workflows;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IWorkflowCategoryTypesRepository : IRepository<WorkflowsCategoryTypes>
    {
        List<WorkflowCategoryTypeModel> GetAllWorkflowCategoryTypeModels();
    }
}
