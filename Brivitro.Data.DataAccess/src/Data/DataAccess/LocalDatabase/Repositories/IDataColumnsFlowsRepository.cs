using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    /// <summary>
    /// Repository for column-level data lineage flows; it has only the generic repository operations.
    /// </summary>
    public interface IDataColumnsFlowsRepository : IRepository<DataColumnsFlows>
    {
    }
}
