/*
 * Repository contract for ErdPostIts entities whose one read returns ErdPostIt command types for
 * an area id.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IErdPostItRepository : IRepository<ErdPostIts>
    {
        List<ErdPostIt> GetPostItsByAreaId(int areaId);
    }
}
