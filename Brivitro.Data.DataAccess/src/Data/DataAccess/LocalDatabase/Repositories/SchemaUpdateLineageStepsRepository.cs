/*
 * Gives SchemaUpdateLineageSteps entities the shared data access of the base Repository over the
 * injected context, and adds no queries of its own.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class SchemaUpdateLineageStepsRepository : Base.Repository<SchemaUpdateLineageSteps>, ISchemaUpdateLineageStepsRepository
    {
        public SchemaUpdateLineageStepsRepository(RepositoryDbContext context)
                : base(context)
        {
        }
    }
}
