/*
 * Runs SQL loaded from named files against the repository context and returns counts for
 * custom-field assignment summaries. Each method loads its file through SqlFileReader, passes the
 * caller's field name for the FIELD_NAME custom parameter, and hands the resulting text to Entity
 * Framework's SqlQueryRaw. The two count methods read the query's first row, and the grouped
 * method aggregates the strings the query returns.
 */
using Brivitro.App.StewardHub.Models;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
    using Repository = Brivitro.Data.DataAccess.LocalDatabase.Base.Repository;

    public class NotAssignedToCFRepository : Repository, INotAssignedToCFRepository
    {
        /// <summary>
        /// SQL file names that SqlFileReader resolves; each query carries a FIELD_NAME placeholder
        /// that the methods below fill.
        /// </summary>
        private const string SQLFILE_COUNT_NOT_ASSIGNED_TO_CF = "Select.StewardHub.CountNotAssignedToCF.sql";
        private const string SQLFILE_COUNT_NOT_ASSIGNED_TO_CF_INHERIT = "Select.StewardHub.CountNotAssignedToCFInherit.sql";
        private const string SQLFILE_COUNT_ALL_EXCEPT_CF_VISIBILITY = "Select.StewardHub.CountAllObjectsExceptCFVisibility.sql";
        private const string SQLFILE_COUNT_ALL_EXCEPT_CF_VISIBILITY_INHERIT = "Select.StewardHub.CountAllObjectsExceptCFVisibilityInherit.sql";
        private const string SQLFILE_CASSIGNED_TO_CF_COUNT_GROUPPED = "Select.StewardHub.GetAssignedToCFCountGroupped.sql";
        private const string SQLFILE_CASSIGNED_TO_CF_COUNT_GROUPPED_INHERIT = "Select.StewardHub.GetAssignedToCFCountGrouppedInherit.sql";

        public NotAssignedToCFRepository(RepositoryDbContext repositoryDbContext) : base(repositoryDbContext)
        {
        }

        public async Task<int> GetNotAssignedToCFCounterAsync(string fieldName, CancellationToken cancellationToken)
        {
            var sqlFileContent = new SqlFileReader().ReadSqlFile(SQLFILE_COUNT_NOT_ASSIGNED_TO_CF)
                .ReplaceCustomParameter("FIELD_NAME", fieldName)
                .GetQuery();

            // The whole result is read and First takes its single count row; if the query yields
            // no row, First throws InvalidOperationException.
            return (await context.Database.SqlQueryRaw<int>(sqlFileContent).ToListAsync(cancellationToken)).First();
        }

        public async Task<List<ObjectsAssignedToCFSummaryRow>> GetAssignedToCFCountGrouppedAsync(string fieldName, CancellationToken cancellationToken)
        {
            var sqlFileContent = new SqlFileReader().ReadSqlFile(SQLFILE_CASSIGNED_TO_CF_COUNT_GROUPPED)
                .ReplaceCustomParameter("FIELD_NAME", fieldName)
                .GetQuery();

            // The raw query yields one string per object and the grouping is composed over it, so
            // the database returns one row per distinct string with its count: "A", "A", "B" gives
            // (2, "A") and (1, "B").
            return await context.Database.SqlQueryRaw<string>(sqlFileContent).GroupBy(obj => obj).Select(g => new ObjectsAssignedToCFSummaryRow(g.Count(), g.Key)).ToListAsync(cancellationToken);
        }

        public async Task<int> CountAllObjectsExceptCFVisibilityAsync(string fieldName, CancellationToken cancellationToken)
        {
            var sqlFileContent = new SqlFileReader().ReadSqlFile(SQLFILE_COUNT_ALL_EXCEPT_CF_VISIBILITY)
                .ReplaceCustomParameter("FIELD_NAME", fieldName)
                .GetQuery();

            // Same single-row read as the not-assigned count, with the same throw when the result
            // is empty.
            return (await context.Database.SqlQueryRaw<int>(sqlFileContent).ToListAsync(cancellationToken)).First();
        }
    }
}
