namespace Brivitro.Model.Data.Workflows
{
    public class WorkflowModel
    {
    }
}
