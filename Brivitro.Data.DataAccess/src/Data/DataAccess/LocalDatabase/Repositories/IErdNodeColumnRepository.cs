/*
 * Repository contract for ErdNodesColumns that returns ERD column objects for an area, optionally
 * narrowed to one table.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Erd;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IErdNodeColumnRepository : IRepository<ErdNodesColumns>
    {
        List<ErdNodeColumnObject> GetAllErdColumns(int areaId);
        List<ErdNodeColumnObject> GetErdColumns(int areaId, int tableId);
    }
}
