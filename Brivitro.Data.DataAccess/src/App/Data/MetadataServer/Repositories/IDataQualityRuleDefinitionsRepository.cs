using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    /// <summary>
    /// Repository for data quality rule definitions; it has only the generic repository operations.
    /// </summary>
    public interface IDataQualityRuleDefinitionsRepository : IRepository<DqRuleDefinitions>
    {
    }
}
