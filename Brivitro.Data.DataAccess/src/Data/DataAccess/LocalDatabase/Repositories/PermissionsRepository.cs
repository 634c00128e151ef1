/*
 * Reads permission rows and rebuilds permission caches in the database. A lookup filters the base
 * repository's table by database and object type. Each recalculation method builds query text from
 * one SQL file named by the constants below. It then runs that text as raw SQL on the shared
 * context's database and awaits completion with the caller's cancellation token.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;
using System.Threading;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Helpers.Extensions;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class PermissionsRepository : Repository<Permissions>, IPermissionsRepository
    {
        /// <summary>
        /// These are the SQL file names handed to SqlFileReader, and each recalculation method uses
        /// exactly one of them, so renaming a SQL file means changing the matching constant here.
        /// </summary>
        public const string SQLFILE_PERMISSIONS_AREA_ANCESTORS_CACHE_RECALCULATION = "Manipulation.Permissions.PermissionsAreaAncestorsCacheRecalculation.sql";
        public const string SQLFILE_PERMISSIONS_GLOBAL_CACHE_RECALCULATION = "Manipulation.Permissions.PermissionsGlobalCacheRecalculation.sql";
        public const string SQLFILE_PERMISSIONS_DATABASE_CACHE_RECALCULATION = "Manipulation.Permissions.PermissionsDatabaseCacheRecalculation.sql";
        public const string SQLFILE_PERMISSIONS_DOMAINS_CACHE_RECALCULATION = "Manipulation.Permissions.PermissionsDomainsCacheRecalculation.sql";
        public const string SQLFILE_PERMISSIONS_AREAS_CACHE_RECALCULATION = "Manipulation.Permissions.PermissionsAreasCacheRecalculation.sql";

        public PermissionsRepository(
            RepositoryDbContext context) : base(context) { }

        /// <summary>
        /// Returns a list that is already loaded and is empty when nothing matches; the enum is
        /// turned into its string form with TypeToString because ObjectType is compared as a
        /// string.
        /// </summary>
        public List<Permissions> GetByDatabaseIdAndObjectType(int databaseId, SharedObjectTypeEnum.ObjectType type)
            => table
            .Where(p => p.DatabaseId == databaseId
             && p.ObjectType == type.TypeToString())
            .ToList();

        /// <summary>
        /// Each call creates a new SqlFileReader and reads the file again. The script runs with no
        /// parameters, and the affected-row count that ExecuteSqlRawAsync returns is thrown away.
        /// Cancelling the token stops the await; it does not undo work the database has already
        /// done.
        /// </summary>
        public async Task RecalculatePermissionCacheForDomainsAndAreasWithAncestorsAsync(CancellationToken cancellationToken)
        {
            string sqlQuery = new SqlFileReader().ReadSqlFile(SQLFILE_PERMISSIONS_AREA_ANCESTORS_CACHE_RECALCULATION).GetQuery();
            await context.Database.ExecuteSqlRawAsync(sqlQuery, cancellationToken);
        }

        public async Task RecalculatePermissionCacheForGlobalAsync(CancellationToken cancellationToken)
        {
            string sqlQuery = new SqlFileReader().ReadSqlFile(SQLFILE_PERMISSIONS_GLOBAL_CACHE_RECALCULATION).GetQuery();
            await context.Database.ExecuteSqlRawAsync(sqlQuery, cancellationToken);
        }

        /// <summary>
        /// This follows the same read-then-execute pattern as the other recalculations and differs
        /// only in which SQL file it runs.
        /// </summary>
        public async Task RecalculatePermissionCacheForDatabasesAsync(CancellationToken cancellationToken)
        {
            string sqlQuery = new SqlFileReader().ReadSqlFile(SQLFILE_PERMISSIONS_DATABASE_CACHE_RECALCULATION).GetQuery();
            await context.Database.ExecuteSqlRawAsync(sqlQuery, cancellationToken);
        }

        public async Task RecalculatePermissionCacheForDomainsAsync(CancellationToken cancellationToken)
        {
            string sqlQuery = new SqlFileReader().ReadSqlFile(SQLFILE_PERMISSIONS_DOMAINS_CACHE_RECALCULATION).GetQuery();
            await context.Database.ExecuteSqlRawAsync(sqlQuery, cancellationToken);
        }

        public async Task RecalculatePermissionCacheForAreasAsync(CancellationToken cancellationToken)
        {
            string sqlQuery = new SqlFileReader().ReadSqlFile(SQLFILE_PERMISSIONS_AREAS_CACHE_RECALCULATION).GetQuery();
            await context.Database.ExecuteSqlRawAsync(sqlQuery, cancellationToken);
        }
    }
}
