using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories.Scheduler;

/// <summary>
/// Data access of SchedulerJobsRepository.
/// </summary>
public interface ISchedulerJobsRepository : IRepository<Job>
{
}
