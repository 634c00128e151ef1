/*
 * Repository for ERD sticky-note entities; its single read method goes through the shared select
 * commands by area id.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories;

public sealed class ErdPostItRepository : Repository<ErdPostIts>, IErdPostItRepository
{
    public ErdPostItRepository(RepositoryDbContext context) : base(context)
    {
    }

    /// <summary>
    /// Returns ErdPostIt view objects from the parameter types namespace, not the ErdPostIts entity
    /// rows this repository is typed on.
    /// </summary>
    public List<ErdPostIt> GetPostItsByAreaId(int areaId)
    {
        return Commands.Select.Erd.GetPostItsByAreaId(areaId);
    }
}
