using Brivitro.App.Workflows.Models;
using Brivitro.Model.Data.Workflows;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Drawing;

namespace Brivitro.App.Workflows.Controllers
{
    /// <summary>
    /// Provides workflows and statuses data.
    /// WARNING!
    /// Implementations of this interface will cache data so in order to reload them programmatically ReloadData method should be called.
    /// </summary>
    public interface IWorkflowsDataController
    {
        /// <summary>
        /// Returns every status related to given status workflow. Returns empty list if status with given ID doesn't exist.
        /// </summary>
        List<WorkflowStatusObject> GetAllStatusesInSameWorkflow(int statusId);

        /// <summary>
        /// Returns default workflow status for given object type and database class. Returns null if the given combination of type and class doesn't have default status or type or class is invalid.
        /// </summary>
        WorkflowStatusObject GetDefaultStatusForTypeOrClass(SharedObjectTypeEnum.ObjectType objectType, SharedDatabaseClassEnum.DatabaseClass? databaseClass = null);

        /// <summary>
        /// Returns default workflow status for given workflow. Returns null if given workflow doesn't exist.
        /// </summary>
        WorkflowStatusObject GetDefaultStatusForWorkflow(int workflowId);

        /// <summary>
        /// Returns an SVG image based on the given color in LH shared files format.
        /// </summary>
        string GetOrAddStatusColorSvgImage(Color color);

        /// <summary>
        /// Returns status by given ID. Returns null if status with given ID doesn't exist.
        /// </summary>
        WorkflowStatusObject GetStatus(int statusId);

        /// <summary>
        /// Returns status by given name by searching only available statuses for given type and database class. Returns null if there's no status with given name available for given combination of type and database class.
        /// </summary>
        WorkflowStatusObject GetStatusByName(string statusName, SharedObjectTypeEnum.ObjectType objectType, SharedDatabaseClassEnum.DatabaseClass? databaseClass = null);

        /// <summary>
        /// Returns status color by given status ID.
        /// </summary>
        Color GetStatusColor(int statusId);

        /// <summary>
        /// Returns every status available for given workflow.
        /// </summary>
        List<WorkflowStatusObject> GetStatusesForWorkflow(int workflowId);

        /// <summary>
        /// Returns workflow by given ID. Returns null if it doesn't exist.
        /// </summary>
        WorkflowModel GetWorkflow(int workflowId);

        /// <summary>
        /// Returns workflow by built-in category type. Returns null for no category type.
        /// </summary>
        int? GetWorkflowIdByType(WorkflowCategoryTypeEnum.WorkflowCategoryType? type);

        /// <summary>
        /// Returns true when status with given name is valid in any workflow for given type and database class. Otherwise returns false.
        /// </summary>
        bool IsStatusInValidWorkflow(string statusName, SharedObjectTypeEnum.ObjectType objectType, SharedDatabaseClassEnum.DatabaseClass? databaseClass = null);

        /// <summary>
        /// Returns true when status with given ID is valid in any workflow for given type and database class. Otherwise returns false.
        /// </summary>
        bool IsStatusInValidWorkflow(int statusId, SharedObjectTypeEnum.ObjectType objectType, SharedDatabaseClassEnum.DatabaseClass? databaseClass = null);

        /// <summary>
        /// Clears and reloads statuses and workflows.
        /// </summary>
        void ReloadData();
    }
}
