/*
 * Repository contract for DataFlows with a synchronous and a cancellable async version of the same
 * cache recalculation.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Threading.Tasks;
using System.Threading;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IDataFlowsRepository : IRepository<DataFlows>
    {
        Task RecalculateDataFlowsCacheAsync(CancellationToken cancellationToken);
        void RecalculateDataFlowsCache();
    }
}
