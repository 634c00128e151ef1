using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    /// <summary>
    /// Repository for the parsing steps of schema update runs; it has only the generic repository operations.
    /// </summary>
    public interface ISchemaUpdateParsingStepsRepository : IRepository<SchemaUpdateParsingSteps>
    {
    }
}
