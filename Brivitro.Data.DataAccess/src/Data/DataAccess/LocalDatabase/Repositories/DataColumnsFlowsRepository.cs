/*
 * Gives the DataColumnsFlows entity set a repository with only the inherited generic operations,
 * bound to the RepositoryDbContext passed in.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories;

public sealed class DataColumnsFlowsRepository : Repository<DataColumnsFlows>, IDataColumnsFlowsRepository
{
    public DataColumnsFlowsRepository(RepositoryDbContext context)
        : base(context)
    {
    }
}
