using Brivitro.App.StewardHub.Models;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
    using Repository = Brivitro.Data.DataAccess.LocalDatabase.Base.Repository;
    public partial class NotLinkedToDomainsAreasRepository : Repository, INotLinkedToDomainsAreasRepository
    {
        private const string SQLFILE_COUNT_LINKED_TO_DOMAINS_AND_AREAS = "Select.StewardHub.CountLinkedToDomainsAndAreas.sql";

        public NotLinkedToDomainsAreasRepository(RepositoryDbContext repositoryDbContext) : base(repositoryDbContext)
        {
        }

        public async Task<int> GetLinkedToDomainsCounterAsync(string domainClass, CancellationToken cancellationToken)
        {
            var sqlFile = new SqlFileReader().ReadSqlFile(SQLFILE_COUNT_LINKED_TO_DOMAINS_AND_AREAS);

            return await context.Database.SqlQueryRaw<int>(sqlFile.GetQuery(), new SqlParameter("@domainClass", domainClass)).CountAsync(cancellationToken);
        }
    }
}
