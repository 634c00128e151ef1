/*
 * Records workflow status history rows for objects through a shared unit of work. Every path does
 * nothing unless the Workflows licence is present and the status id is non-null and non-zero.
 * Batch methods queue all rows and save once, letting exceptions propagate. Single-entry methods
 * save per row and pass exceptions to the general handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Workflows.Helpers;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Workflows.Services;

public class WorkflowStatusHistoryService : IWorkflowStatusHistoryService
{
    private readonly IUnitOfWork unitOfWork;

    public WorkflowStatusHistoryService(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public void InsertWorkflowHistoryEntries(
        IEnumerable<(int objectId, int statusId)> objectIdsAndStatuses, 
        SharedObjectTypeEnum.ObjectType objectType)
    {
        // This early exit skips the save. IsStatusValid repeats the licence check for each item.
        if (!WorkflowsHelper.HasLicense) return;
        
        foreach (var (objectId, workflowsStatusId) in objectIdsAndStatuses)
        {
            if (IsStatusValid(workflowsStatusId))
            {
                unitOfWork.WorkflowStatusHistory.InsertWorkflowHistoryEntry(objectId, objectType, workflowsStatusId, null);
            }
        }

        // Save runs once for the whole batch, even when every item was skipped.
        unitOfWork.Save();
    }

    public void InsertWorkflowHistoryEntry(int objectId, SharedObjectTypeEnum.ObjectType objectType, int? statusId)
    {
        try
        {
            if (IsStatusValid(statusId))
            {
                unitOfWork.WorkflowStatusHistory.InsertWorkflowHistoryEntry(objectId, objectType, statusId.Value, null);
                unitOfWork.Save();
            }
        }
        catch (Exception ex)
        {
            GeneralExceptionHandling.Handle(ex);
        }
    }

    public void InsertWorkflowHistoryEntry(int objectId, SharedObjectTypeEnum.ObjectType objectType, int? statusId, string statusName)
    {
        try
        {
            // This overload also requires a non-empty status name. When the name is missing,
            // nothing is written.
            if (IsStatusValid(statusId) && !string.IsNullOrEmpty(statusName))
            {
                unitOfWork.WorkflowStatusHistory.InsertWorkflowHistoryEntry(objectId, objectType, statusId.Value, statusName);
                unitOfWork.Save();
            }
        }
        catch (Exception ex)
        {
            GeneralExceptionHandling.Handle(ex);
        }
    }

    private static bool IsStatusValid(int? statusId)
    {
        // A status id of 0 counts as no status, the same as null.
        return statusId.HasValue && statusId != 0 && WorkflowsHelper.HasLicense;
    }

    public void InsertWorkflowHistoryEntries(IEnumerable<int> objectIds, SharedObjectTypeEnum.ObjectType objectType, int? statusId, string statusName)
    {
        if (!IsStatusValid(statusId))
        {
            return;
        }
        
        // Object ids of 0 are skipped, but the status name is not checked here.
        foreach (var id in objectIds.Where(id => id != default(int)))
        {
            unitOfWork.WorkflowStatusHistory.InsertWorkflowHistoryEntry(id, objectType, statusId!.Value, statusName);
        }

        unitOfWork.Save();
    }
}
