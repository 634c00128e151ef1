/*
 * Creates a new area record and then starts a rebuild of the permissions cache, either directly or
 * from generic container data that is first mapped to an area entity. The rebuild starts only
 * after the save has produced a positive key, so the cache is never refreshed for a failed insert.
 */
using Brivitro.App.Containers.Interfaces;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Permissions;
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Threading;

namespace Brivitro.App.Areas.Services;

public class AreaAddingService : IAreaAddingService, IContainerAddingService
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IRecalculationPermissionsService permissionsService;

    public AreaAddingService(IUnitOfWork unitOfWork, IRecalculationPermissionsService permissionsService)
    {
        this.unitOfWork = unitOfWork;
        this.permissionsService = permissionsService;
    }

    /// <summary>
    /// Inserts and saves in one step. The positive-id check depends on the key being filled in by
    /// the save. The recalculation is started without being awaited and with no cancellation token,
    /// so Add returns before the cache rebuild finishes.
    /// </summary>
    public int? Add(Brivitro.Repository.EntityFrameworkModel.Models.Areas area)
    {
        unitOfWork.Area.Insert(area);
        unitOfWork.Save();
        if (area.AreaId > 0)
        {
            // A nested area also triggers a recalculation of its ancestors. A root area only needs
            // domains and areas recalculated.
            if (area.ParentAreaId.HasValue)
            {
                permissionsService.RecalculateCacheForDomainsAndAreasWithAncestorsAsync(CancellationToken.None);
            }
            else
            {
                permissionsService.RecalculateCacheForDomainsAndAreasAsync(CancellationToken.None);
            }
        }
        return area.AreaId;
    }

    /// <summary>
    /// Any container data that is not AreaData returns null, and nothing is written.
    /// WorkflowStatusId must have a value, because reading .Value on an empty nullable throws.
    /// </summary>
    public int? Add(IContainerData containerData)
    {
        if (containerData is not AreaData area)
        {
            return null;
        }
        var dataToAdd = new Brivitro.Repository.EntityFrameworkModel.Models.Areas
        {
            Title = area.Title,
            ParentAreaId = area.ParentAreaId,
            DomainId = area.DomainId,
            WorkflowStatusId = area.WorkflowStatusId.Value
        };
        return Add(dataToAdd);
    }
}
