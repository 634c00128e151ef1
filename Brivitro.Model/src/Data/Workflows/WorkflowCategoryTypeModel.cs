/*
 * Links a workflow id to a category type and to a workflow object type id.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Workflows
{
    public class WorkflowCategoryTypeModel
    {
        public int WorkflowId { get; set; }
        public WorkflowCategoryTypeEnum.WorkflowCategoryType CategoryType { get; set; }
        public int WorkflowObjectTypeId { get; set; }
    }
}
