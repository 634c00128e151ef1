/*
 * Describes one status of a workflow with its name, sort position, description and separate colors
 * for light and dark themes.
 */
namespace Brivitro.Model.Data.Workflows
{
    public class WorkflowStatusModel
    {
        public int WorkflowId { get; set; }
        public int WorkflowStatusId { get; set; }
        public string Name { get; set; }
        public int Sort { get; set; }
        public string Description { get; set; }
        public string ColorLightTheme { get; set; }
        public string ColorDarkTheme { get; set; }
    }
}
