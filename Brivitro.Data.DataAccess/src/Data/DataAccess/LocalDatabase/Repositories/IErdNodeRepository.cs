/*
 * Repository contract for ErdNodes that reads ERD nodes for one area id.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using Brivitro.Model.Data.Erd;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IErdNodeRepository : IRepository<ErdNodes>
    {
        List<ErdNodeObject> GetDataByAreaId(int areaId);
        /// <summary>
        /// Returns ErdNodes entities rather than the ErdNodeObject projection returned by
        /// GetDataByAreaId.
        /// </summary>
        IEnumerable<ErdNodes> GetNodesWithNodeColumnsByAreaId(int areaId);
    }
}
