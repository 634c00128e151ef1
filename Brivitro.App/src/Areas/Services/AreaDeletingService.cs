/*
 * Deletes a batch of areas by id and then starts an ancestor-aware rebuild of the permissions
 * cache. Any failure is reported through the shared exception handler and becomes a false result,
 * not a thrown exception.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Permissions;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Helpers.Extensions;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Brivitro.App.Areas.Services;

public class AreaDeletingService : IAreaDeletingService
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory;

    public AreaDeletingService(IUnitOfWork unitOfWork, IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory)
    {
        this.unitOfWork = unitOfWork;
        this.concurrentUnitOfWorkFactory = concurrentUnitOfWorkFactory;
    }

    /// <summary>
    /// An empty id list counts as success and touches nothing. Any exception raised while deleting,
    /// saving or starting the recalculation is shown relative to the owner form, and false is
    /// returned.
    /// </summary>
    public bool Delete(IEnumerable<int> ids, Form owner)
    {
        try
        {
            if (ids.IsNullOrEmpty())
            {
                return true;
            }
            unitOfWork.Area.DeleteAreas(ids);
            unitOfWork.Save();
            // The recalculation service is built for each call from the concurrent unit-of-work
            // factory. The task is started but not awaited.
            var permissionsService = new RecalculationPermissionsService(concurrentUnitOfWorkFactory);
            permissionsService.RecalculateCacheForDomainsAndAreasWithAncestorsAsync(CancellationToken.None);
            return true;
        }
        catch (Exception exc)
        {
            GeneralExceptionHandling.Handle(exc, "Error while deleting the Area:", owner);
            return false;
        }
    }
}
