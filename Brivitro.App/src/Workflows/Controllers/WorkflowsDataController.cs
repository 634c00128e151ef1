using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.MenuTree.Collections;
using Brivitro.App.Workflows.Models;
using Brivitro.Model.Data.Workflows;
using Brivitro.Shared.Enums;
using SharedObjectTypeEnum = Brivitro.Shared.Enums.SharedObjectTypeEnum;
using SharedDatabaseClassEnum = Brivitro.Shared.Enums.SharedDatabaseClassEnum;

namespace Brivitro.App.Workflows.Controllers
{
    /// <summary>
    /// In-memory cache of workflows, their statuses and category types; it stays empty until
    /// ReloadData runs, and every lookup answers from the last load, not from the database.
    /// </summary>
    class WorkflowsDataController : IWorkflowsDataController
    {
        private readonly IUnitOfWork unitOfWork;

        // workflows collection
        private Dictionary<int, WorkflowModel> workflows;

        // statuses per workflow collection, key is statusId, idx is workflowId
        private IndexedDictionary<int, WorkflowStatusObject, int> workflowStatuses;

        private Dictionary<WorkflowCategoryTypeEnum.WorkflowCategoryType, WorkflowCategoryTypeModel> workflowObjectTypes;

        // object for storing image for given color.
        //  - key is color, value is svg
        private readonly Dictionary<Color, string> statusColorImages;

        public WorkflowsDataController(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;

            workflows = new Dictionary<int, WorkflowModel>();
            // Statuses are keyed by status id and grouped by workflow id, so a status can be found
            // directly and a workflow's statuses can be listed without a scan.
            workflowStatuses = new IndexedDictionary<int, WorkflowStatusObject, int>(x => x.WorkflowId);
            workflowObjectTypes = new Dictionary<WorkflowCategoryTypeEnum.WorkflowCategoryType, WorkflowCategoryTypeModel>();

            statusColorImages = new Dictionary<Color, string>();
        }

        /// <summary>
        /// Replaces all three collections with fresh ones rather than merging, so anything deleted
        /// in the database disappears from the cache; duplicate workflow ids or category types make
        /// ToDictionary throw.
        /// </summary>
        public void ReloadData()
        {
            var wflowsDb = unitOfWork.Workflow.GetAllWorkflowModels();
            workflows = wflowsDb.ToDictionary(x => x.WorkflowId);

            workflowStatuses = unitOfWork.WorkflowStatus.GetAllStatusModels()
                                                        .Select(status => new WorkflowStatusObject(status))
                                                        .ToIndexedDictionary(key => key.WorkflowStatusId,
                                                                             idx => idx.WorkflowId);

            workflowObjectTypes = unitOfWork.WorkflowCategoryTypes.GetAllWorkflowCategoryTypeModels()
                                                         .ToDictionary(x => x.CategoryType);
        }

        public List<WorkflowStatusObject> GetStatusesForWorkflow(int workflowId)
        {
            // The result is sorted by Sort on every call, so callers get a new list they can
            // change without touching the cache.
            if (workflowStatuses.TryGetIndexed(workflowId, out var statuses))
                return statuses.OrderBy(x => x.Sort).ToList();

            return new List<WorkflowStatusObject>();
        }

        public WorkflowStatusObject GetDefaultStatusForWorkflow(int workflowId)
        {
            // The default status is the one with the lowest Sort value; for example, among
            // statuses with Sort 3, 1 and 2, the one with 1 is returned.
            if (workflowStatuses.TryGetIndexed(workflowId, out var statuses))
                return statuses.MinBy(x => x.Sort);

            return null;
        }

        public WorkflowStatusObject GetStatus(int statusId)
        {
            if (workflowStatuses.TryGetValue(statusId, out var status))
                return status;

            return null;
        }

        public WorkflowModel GetWorkflow(int workflowId)
        {
            workflows.TryGetValue(workflowId, out var workflow);

            return workflow;
        }

        /// <summary>
        /// Gets status by given status name.
        /// </summary>
        /// <param name="statusName"></param>
        /// <param name="objectType"></param>
        /// <param name="databaseClass"></param>
        /// <returns></returns>
        public WorkflowStatusObject GetStatusByName(string statusName, SharedObjectTypeEnum.ObjectType objectType, SharedDatabaseClassEnum.DatabaseClass? databaseClass = null)
        {
            // Statuses are never searched across all workflows: the object type (or database
            // class) picks one category type, and only that category's workflow is searched.
            WorkflowCategoryTypeEnum.WorkflowCategoryType? workflowCategoryType = WorkflowCategoryTypeEnum.GetTypeByObjectTypeOrClass(objectType, databaseClass);

            if(GetWorkflowIdByType(workflowCategoryType) is int workflowId)
            {
                // The name match is exact and case sensitive, and when names repeat, the first one
                // in Sort order wins.
                return GetStatusesForWorkflow(workflowId).FirstOrDefault(x => x.Name == statusName);
            }

            return null;
        }

        /// <summary>
        /// Get workflowId of given type.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int? GetWorkflowIdByType(WorkflowCategoryTypeEnum.WorkflowCategoryType? type)
        {
            WorkflowCategoryTypeModel typeModel = null;
            if (type.HasValue)
                workflowObjectTypes.TryGetValue(type.Value, out typeModel);

            // Null means no category (the type has no workflow) or no category type row has been
            // loaded for this type, which callers treat as "no workflow".
            return typeModel?.WorkflowId;
        }
       
        /// <summary>
        /// Returns all possible statuses for chosen status
        /// </summary>
        /// <param name="statusId"></param>
        /// <returns></returns>
        public List<WorkflowStatusObject> GetAllStatusesInSameWorkflow(int statusId)
        {
            if (workflowStatuses.TryGetValue(statusId, out var status))
            {
                return GetStatusesForWorkflow(status.WorkflowId);
            }

            return new List<WorkflowStatusObject>();
        }

        /// <summary>
        /// Returns color for the given status.
        /// </summary>
        /// <param name="statusId"></param>
        /// <returns></returns>
        public Color GetStatusColor(int statusId)
        {
            // An unknown status id gives Color.Empty rather than an exception.
            if (workflowStatuses.TryGetValue(statusId, out var status))
                return status.CurrentColor;

            return Color.Empty;
        }

        /// <summary>
        /// Returns status object by given object type or class type (for file object).
        /// </summary>
        /// <param name="objectType"></param>
        /// <param name="databaseClass"></param>
        /// <returns></returns>
        public WorkflowStatusObject GetDefaultStatusForTypeOrClass(SharedObjectTypeEnum.ObjectType objectType, SharedDatabaseClassEnum.DatabaseClass? databaseClass = null)
        {
            WorkflowCategoryTypeEnum.WorkflowCategoryType? workflowCategoryType = WorkflowCategoryTypeEnum.GetTypeByObjectTypeOrClass(objectType, databaseClass);

            if (GetWorkflowIdByType(workflowCategoryType) is int workflowId)
            {
                return GetDefaultStatusForWorkflow(workflowId);
            }

            return null;
        }

        /// <summary>
        /// Returns if given status name is valid for given workflow type/class.
        /// </summary>
        /// <param name="statusName"></param>
        /// <param name="objectType"></param>
        /// <param name="databaseClass"></param>
        /// <returns></returns>
        public bool IsStatusInValidWorkflow(string statusName, SharedObjectTypeEnum.ObjectType objectType, SharedDatabaseClassEnum.DatabaseClass? databaseClass = null)
        {
            WorkflowCategoryTypeEnum.WorkflowCategoryType? workflowCategoryType = WorkflowCategoryTypeEnum.GetTypeByObjectTypeOrClass(objectType, databaseClass);

            if (GetWorkflowIdByType(workflowCategoryType) is int workflowId)
            {
                // A category with no workflow and a name missing from the workflow both give
                // false, so a false result does not say which of the two happened.
                if (GetStatusesForWorkflow(workflowId).Any(x => x.Name == statusName))
                    return true;

                return false;
            }

            return false;
        }

        /// <summary>
        /// Returns if given status id is valid for given workflow type/class.
        /// </summary>
        /// <param name="statusId"></param>
        /// <param name="objectType"></param>
        /// <param name="databaseClass"></param>
        /// <returns></returns>
        public bool IsStatusInValidWorkflow(int statusId, SharedObjectTypeEnum.ObjectType objectType, SharedDatabaseClassEnum.DatabaseClass? databaseClass = null)
        {
            WorkflowCategoryTypeEnum.WorkflowCategoryType? workflowCategoryType = WorkflowCategoryTypeEnum.GetTypeByObjectTypeOrClass(objectType, databaseClass);

            if (GetWorkflowIdByType(workflowCategoryType) is int workflowId)
            {
                var status = GetStatus(statusId);
                // An unknown status id makes status null, so the comparison is false and the
                // method returns false.
                if (status?.WorkflowId == workflowId)
                    return true;

                return false;
            }

            return false;
        }

        /// <summary>
        /// Returns HashSet of all colors.
        /// </summary>
        /// <returns></returns>
        public HashSet<Color> GetAllColors()
        {
            return workflowStatuses.Values.Select(x => x.CurrentColor).ToHashSet();
        }

        /// <summary>
        /// Returns svg image for the given color, creating and storing it if needed.
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public string GetOrAddStatusColorSvgImage(Color color)
        {
            // Images are cached per Color and never dropped, so the cache grows with each distinct
            // color asked for, and it is not cleared on reload.
            if (statusColorImages.ContainsKey(color))
                return statusColorImages[color];

            string image = $"<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                           $"<svg width=\"16\" height=\"16\" version=\"1.1\" viewBox=\"0 0 16 16\" " +
                           $"xmlns=\"http://www.w3.org/2000/svg\">" +
                           $"<circle cx=\"8\" cy=\"8\" r=\"6\" fill=\"#{color.R:X2}{color.G:X2}{color.B:X2}\"/></svg>";
            
            statusColorImages.Add(color, image);

            return image;
        }
    }
}
