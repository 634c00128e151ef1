// Stand-in for the EFCore.BulkExtensions package: BulkInsert, BulkInsertAsync and BulkUpdate run as
// ordinary EF Core saves of the given entities. As with the package, the entities are not left
// tracked by the context afterwards. Unlike the package, a save also writes any other changes the
// context is tracking at that moment.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace EFCore.BulkExtensions
{
    public static class DbContextBulkExtensions
    {
        public static void BulkInsert<T>(this DbContext context, IEnumerable<T> entities, BulkConfig bulkConfig = null) where T : class
        {
            List<T> list = entities.ToList();
            Run(context, bulkConfig, () =>
            {
                context.Set<T>().AddRange(list);
                context.SaveChanges();
            }, list);
        }

        public static async Task BulkInsertAsync<T>(this DbContext context, IEnumerable<T> entities, BulkConfig bulkConfig = null,
            CancellationToken cancellationToken = default) where T : class
        {
            List<T> list = entities.ToList();
            int? previousTimeout = SetTimeout(context, bulkConfig);
            try
            {
                await context.Set<T>().AddRangeAsync(list, cancellationToken);
                await context.SaveChangesAsync(cancellationToken);
            }
            finally
            {
                Detach(context, list);
                RestoreTimeout(context, bulkConfig, previousTimeout);
            }
        }

        public static void BulkUpdate<T>(this DbContext context, IEnumerable<T> entities, BulkConfig bulkConfig = null) where T : class
        {
            List<T> list = entities.ToList();
            Run(context, bulkConfig, () =>
            {
                context.Set<T>().UpdateRange(list);
                context.SaveChanges();
            }, list);
        }

        private static void Run<T>(DbContext context, BulkConfig bulkConfig, Action action, List<T> entities) where T : class
        {
            int? previousTimeout = SetTimeout(context, bulkConfig);
            try
            {
                action();
            }
            finally
            {
                Detach(context, entities);
                RestoreTimeout(context, bulkConfig, previousTimeout);
            }
        }

        /// <summary>
        /// Of the BulkConfig, only BulkCopyTimeout is read here, and it is applied as the EF Core
        /// command timeout for the save; the package also honours options such as BatchSize and
        /// SetOutputIdentity, and it bulk-copies the rows.
        /// </summary>
        private static int? SetTimeout(DbContext context, BulkConfig bulkConfig)
        {
            if (bulkConfig?.BulkCopyTimeout == null || !context.Database.IsRelational())
            {
                return null;
            }
            int? previousTimeout = context.Database.GetCommandTimeout();
            context.Database.SetCommandTimeout(bulkConfig.BulkCopyTimeout.Value);
            return previousTimeout;
        }

        private static void RestoreTimeout(DbContext context, BulkConfig bulkConfig, int? previousTimeout)
        {
            if (bulkConfig?.BulkCopyTimeout != null && context.Database.IsRelational())
            {
                context.Database.SetCommandTimeout(previousTimeout);
            }
        }

        private static void Detach<T>(DbContext context, List<T> entities) where T : class
        {
            foreach (T entity in entities)
            {
                context.Entry(entity).State = EntityState.Detached;
            }
        }
    }
}
