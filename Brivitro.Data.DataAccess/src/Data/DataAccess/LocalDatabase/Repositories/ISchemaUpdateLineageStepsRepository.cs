using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    /// <summary>
    /// Repository for the lineage steps of schema update runs; it has only the generic repository operations.
    /// </summary>
    public interface ISchemaUpdateLineageStepsRepository : IRepository<SchemaUpdateLineageSteps>
    {
    }
}
