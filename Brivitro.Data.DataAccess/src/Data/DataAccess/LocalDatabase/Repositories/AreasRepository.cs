/*
 * Queries and updates areas, mostly as LINQ over the inherited table set projected with AutoMapper
 * into menu or area DTOs. Deletes, the domain move, the custom-field update and the title
 * numbering lookups are passed on to the shared Commands layer. The two workflow status updates go
 * through the inherited UpdateWhere and stamp ModifiedBy with the user name from LoginStrategy.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Select.Containers;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Domain;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AreasRepositoryNamespace = Brivitro.Repository.EntityFrameworkModel.Models.Areas;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories;

public sealed class AreasRepository : Repository<AreasRepositoryNamespace>, IAreasRepository
{
    private readonly IMapper mapper;

    public AreasRepository(RepositoryDbContext context, IMapper mapper) : base(context)
    {
        this.mapper = mapper;
    }

    public AreasRepositoryNamespace GetAreaByTitle(string title)
    {
        // Returns null when no area has the title. Without an ordering, the first of several areas
        // sharing a title is whichever row the database returns first.
        return table.Where(a => a.Title == title).FirstOrDefault();
    }
    public List<AreaForMenuObject> GetAreaForMenuByDomain(int domainId)
    {
        return table.Where(a => a.DomainId == domainId)
            .ProjectTo<AreaForMenuObject>(mapper.ConfigurationProvider).ToList();
    }

    public AreaForMenuObject GetAreaForMenu(int areaId)
    {
        // Returns null when no area has the id.
        return table.Where(a => a.AreaId == areaId).ProjectTo<AreaForMenuObject>(mapper.ConfigurationProvider).FirstOrDefault();
    }

    public List<AreaForMenuObject> GetAllAreasForMenu()
    {
        return table.ProjectTo<AreaForMenuObject>(mapper.ConfigurationProvider).ToList();
    }

    public async Task<List<AreaForMenuObject>> GetAllAreasForMenuAsync()
    {
        // The async version materialises the projection with ToListAsync instead of blocking.
        return await table.ProjectTo<AreaForMenuObject>(mapper.ConfigurationProvider).ToListAsync();
    }

    public void UpdateArea(Area area)
    {
        Commands.Manipulation.Areas.UpdateAreaWithCustomFields(area);
    }

    public void DeleteAreas(IEnumerable<int> areaIds)
    {
        // A null or empty list returns before the command layer is called.
        if (areaIds.IsNullOrEmpty())
        {
            return;
        }
        Commands.Manipulation.Areas.DeleteAreas(areaIds);
    }

    public void UpdateAreasDomain(List<int> areasIDs, int targetDomainId)
    {
        // Nothing is moved when the list is null or empty.
        if (areasIDs.IsNullOrEmpty())
            return;

        Commands.Manipulation.Areas.UpdateAreasDomain(areasIDs, targetDomainId);
    }

    public List<AreaObject> GetAreaObjectsByDomainIdAndAreasIds(int? domainId, int[] areasIds = null)
    {
        // A null or empty areasIds means no id filter. For example, {3, 5} limits the result to
        // areas 3 and 5 when they belong to the domain.
        if (areasIds.IsNullOrEmpty())
            return table.Where(x => x.DomainId == domainId).ProjectTo<AreaObject>(mapper.ConfigurationProvider).ToList();
        else
            return table.Where(x => x.DomainId == domainId && areasIds.Contains(x.AreaId)).ProjectTo<AreaObject>(mapper.ConfigurationProvider).ToList();
    }

    public List<AreaObject> GetAreaObjectsByParentAreaId(int parentAreaId, int[] areasIds = null)
    {
        // Same rule as the domain lookup: with no ids every child of the parent is returned;
        // otherwise only the listed children are.
        if (areasIds.IsNullOrEmpty())
            return table.Where(x => x.ParentAreaId == parentAreaId).ProjectTo<AreaObject>(mapper.ConfigurationProvider).ToList();
        else
            return table.Where(x => x.ParentAreaId == parentAreaId && areasIds.Contains(x.AreaId)).ProjectTo<AreaObject>(mapper.ConfigurationProvider).ToList();
    }

    public List<AreaObjectWithoutDescription> GetAreasWithoutDescriptionByObject(int objectId, string objectType)
    {
        return Commands.Select.Areas.GetAreasWithoutDescriptionByObject(objectId, objectType);
    }

    public List<AreaObject> GetAreaObjectsByDomainId(int domainId)
    {
        return table.Where(x => x.DomainId == domainId).ProjectTo<AreaObject>(mapper.ConfigurationProvider).ToList();
    }

    public List<string> GetTitleExistingNumbers(string title, int? areaId)
    {
        // The cast makes the call go through the method as declared on IContainersCommands.
        return ((IContainersCommands)Commands.Select.Areas).GetTitleExistingNumbers(title, areaId);
    }
    public List<string> GetTitleExistingNumbersForDuplicate(string title, int domainId)
    {
        return Commands.Select.Areas.GetTitleExistingNumbersForDuplicate(title, domainId);
    }

    public List<AreaObject> GetAreaObjectsByIDs(IEnumerable<int> areasIDs)
    {
        // There is no empty check here; an empty sequence matches no rows and gives an empty list.
        return table.Where(x => areasIDs.Contains(x.AreaId)).ProjectTo<AreaObject>(mapper.ConfigurationProvider).ToList();
    }

    public bool Exists(int areaId)
    {
        // Any becomes an existence query, so no area entity is loaded.
        return table.Any(x => x.AreaId == areaId);
    }

    /// <summary>
    /// Writes the new workflow status of the listed areas straight to the database; there is
    /// nothing to save afterwards. An empty list changes nothing.
    /// </summary>
    public void UpdateAreasWorkflowStatus(List<int> areasIDs, int workflowStatus)
    {
        if (areasIDs.IsNullOrEmpty())
            return;

        // The user name is read once and then sent as a parameter of the single UPDATE that covers
        // every listed area.
        string userName = LoginStrategy.GetUserName();
        UpdateWhere(area => areasIDs.Contains(area.AreaId),
            setters => setters.SetProperty(area => area.WorkflowStatusId, workflowStatus)
                .SetProperty(area => area.ModifiedBy, userName));
    }

    /// <summary>
    /// Writes the new workflow status of every area of the domain straight to the database.
    /// </summary>
    public void UpdateAreasWorkflowStatus(int domainId, int workflowStatus)
    {
        string userName = LoginStrategy.GetUserName();
        // Unlike the list overload, this one has no guard: it covers every area whose DomainId
        // matches.
        UpdateWhere(area => area.DomainId == domainId,
            setters => setters.SetProperty(area => area.WorkflowStatusId, workflowStatus)
                .SetProperty(area => area.ModifiedBy, userName));
    }
}
