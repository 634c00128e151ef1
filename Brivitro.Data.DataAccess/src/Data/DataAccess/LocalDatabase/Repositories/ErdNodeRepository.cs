/*
 * Repository for ERD nodes with two read paths: one through the shared select commands returning
 * node view objects, and one through the entity set returning node entities with their columns
 * loaded.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Model.Data.Erd;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories;

public sealed class ErdNodeRepository : Repository<ErdNodes>, IErdNodeRepository
{
    public ErdNodeRepository(RepositoryDbContext context) : base(context)
    {
    }

    public List<ErdNodeObject> GetDataByAreaId(int areaId)
    {
        return Commands.Select.Erd.GetDataByAreaId(areaId);
    }

    /// <summary>
    /// Include eager-loads each node's column collection in the same query, and ToList runs the
    /// query here rather than when the caller enumerates.
    /// </summary>
    public IEnumerable<ErdNodes> GetNodesWithNodeColumnsByAreaId(int areaId)
    {
        return table.Where(n => n.AreaId == areaId)
                         .Include(n => n.ErdNodesColumns).ToList();
    }
}
