/*
 * Pairs a workflow id with the workflow's name.
 */
namespace Brivitro.Model.Data.Workflows
{
    public class WorkflowModel
    {
        public int WorkflowId { get; set; }
        public string Name { get; set; }
    }
}
