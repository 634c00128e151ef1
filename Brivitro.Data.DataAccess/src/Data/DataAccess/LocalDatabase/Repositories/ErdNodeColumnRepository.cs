/*
 * Repository for ERD node column rows whose two read methods hand their work to the shared select
 * commands and return column view objects rather than entity rows.
 */
using System.Collections.Generic;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Model.Data.Erd;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories;

public sealed class ErdNodeColumnRepository : Repository<ErdNodesColumns>, IErdNodeColumnRepository
{
    public ErdNodeColumnRepository(RepositoryDbContext context) : base(context)
    {
    }

    /// <summary>
    /// Both ids are passed through unchanged, so the result is narrowed to one table inside one
    /// area.
    /// </summary>
    public List<ErdNodeColumnObject> GetErdColumns(int areaId, int tableId)
    {
        return Commands.Select.Erd.GetErdNodeColumns(areaId, tableId);
    }

    /// <summary>
    /// Filtered only by area id, unlike GetErdColumns, which also takes a table id.
    /// </summary>
    public List<ErdNodeColumnObject> GetAllErdColumns(int areaId)
    {
        return Commands.Select.Erd.GetAllErdNodeColumnsByAreaId(areaId);
    }
}
