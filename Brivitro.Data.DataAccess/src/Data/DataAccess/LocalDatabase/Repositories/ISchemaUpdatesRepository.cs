using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    /// <summary>
    /// Repository for schema update (import) runs; it has only the generic repository operations.
    /// </summary>
    public interface ISchemaUpdatesRepository : IRepository<SchemaUpdates>
    {
    }
}
