/*
 * Links an entity to a WorkflowStatuses record through both an integer id and a navigation
 * property.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IWorkflow
    {
        int WorkflowStatusId { get; set; }
        WorkflowStatuses WorkflowStatus { get; set; }
    }
}
