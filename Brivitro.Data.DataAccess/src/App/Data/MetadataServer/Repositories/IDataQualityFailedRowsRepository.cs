using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    /// <summary>
    /// Repository for rows that failed a data quality rule; it has only the generic repository operations.
    /// </summary>
    public interface IDataQualityFailedRowsRepository : IRepository<DqFailedRows>
    {
    }
}
