/*
 * Hands out RepositoryDbContext instances. Create returns one shared context, built on the first
 * call, while CreateTemporary builds a fresh one on every call.
 */
using Brivitro.Shared.Tools.Utils;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context
{
    public class RepositoryDbContextFactory : IRepositoryDbContextFactory
    {
        /// <summary>
        /// Null until the first Create call; after that, every Create call returns this instance.
        /// </summary>
        private RepositoryDbContext currentContext;
        public RepositoryDbContext Create()
        {
            if (currentContext != null)
            {
                return currentContext;
            }
            return currentContext = CreateInternal();
        }

        public RepositoryDbContext CreateTemporary()
        {
            return CreateInternal();
        }

        private RepositoryDbContext CreateInternal()
        {
            ExecutionLoggerHelper.IsEntityFrameworkLoggerDisabled();
            // With NoTracking, query results are not tracked, so editing them changes nothing on
            // SaveChanges.
            return new RepositoryDbContext(new DbContextOptionsBuilder<RepositoryDbContext>().UseSqlServer<RepositoryDbContext>().UseQueryTrackingBehavior(QueryTrackingBehavior.NoTracking).Options);
        }
    }
}
