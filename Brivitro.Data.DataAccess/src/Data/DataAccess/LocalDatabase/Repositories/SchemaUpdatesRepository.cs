/*
 * Exposes SchemaUpdates records through the base Repository's shared data access over the injected
 * context, with no added queries.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class SchemaUpdatesRepository : Base.Repository<SchemaUpdates>, ISchemaUpdatesRepository
    {
        public SchemaUpdatesRepository(RepositoryDbContext context) : base(context)
        { }
    }
}
