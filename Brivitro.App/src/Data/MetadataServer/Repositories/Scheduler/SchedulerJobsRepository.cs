/*
 * Repository for scheduler Job entities over RepositoryDbContext, with no members beyond its
 * constructor, so it offers only the generic Repository base.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories.Scheduler;
public sealed class SchedulerJobsRepository : Repository<Job>, ISchedulerJobsRepository
{
    public SchedulerJobsRepository(RepositoryDbContext context) : base(context)
    {
    }
}
