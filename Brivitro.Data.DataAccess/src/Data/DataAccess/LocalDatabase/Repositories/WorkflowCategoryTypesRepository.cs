/*
 * Repository for WorkflowsCategoryTypes rows that returns every category type as a
 * WorkflowCategoryTypeModel.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Workflows;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System.Linq;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class WorkflowCategoryTypesRepository : Repository<WorkflowsCategoryTypes>, IWorkflowCategoryTypesRepository
    {
        public WorkflowCategoryTypesRepository(RepositoryDbContext dbContext) : base(dbContext)
        {
        }

        public List<WorkflowCategoryTypeModel> GetAllWorkflowCategoryTypeModels()
        {
            // WorkflowObjectTypeId is filled from WorkflowCategoryTypeId. StringToType cannot
            // become SQL, so EF reads the raw strings and converts them in memory for each row.
            return table.Select(categoryType => new WorkflowCategoryTypeModel()
            {
                WorkflowId = categoryType.WorkflowId,
                CategoryType = WorkflowCategoryTypeEnum.StringToType(categoryType.CategoryType),
                WorkflowObjectTypeId = categoryType.WorkflowCategoryTypeId
            }).ToList();
        }
    }
}
