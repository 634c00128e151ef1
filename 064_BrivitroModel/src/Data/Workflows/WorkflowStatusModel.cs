namespace Brivitro.Model.Data.Workflows
{
    public class WorkflowStatusModel
    {
    }
}
