/*
 * Gives SchemaUpdateParsingSteps entities the shared data access of the base Repository over the
 * injected context, and adds no queries of its own.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class SchemaUpdateParsingStepsRepository : Base.Repository<SchemaUpdateParsingSteps>, ISchemaUpdateParsingStepsRepository
    {
        public SchemaUpdateParsingStepsRepository(RepositoryDbContext context)
                : base(context)
        {
        }
    }
}
