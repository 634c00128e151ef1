namespace Brivitro.Model.Data.Workflows
{
    public class WorkflowCategoryTypeModel
    {
    }
}
