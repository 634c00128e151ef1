/*
 * Regenerates keyword data by running a stored SQL script against the database rather than working
 * through tracked entities; the base repository still covers ordinary ObjectKeywords access.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.DataAccess.LocalDatabase.Repositories;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class KeywordsRepository : Repository<ObjectKeywords>, IKeywordsRepository
    {
        private const string SQLFILE_KEYWORDS_GENERATE_DATA = "Manipulation.Keywords.KeywordsGenerateData.sql";
        public KeywordsRepository(RepositoryDbContext context) : base(context) { }

        /// <summary>
        /// Reads the script named by the constant and sends its text as one raw command; entities
        /// already tracked by this context are not refreshed by it, and the token can cancel the
        /// call.
        /// </summary>
        public async Task RefreshKeywords(CancellationToken cancellationToken)
        {
            await context.Database.ExecuteSqlRawAsync(new SqlFileReader()
               .ReadSqlFile(SQLFILE_KEYWORDS_GENERATE_DATA)
               .GetQuery(), cancellationToken);
        }
    }
}
