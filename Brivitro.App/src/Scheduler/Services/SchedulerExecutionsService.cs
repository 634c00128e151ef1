/*
 * Loads every scheduler job row and turns each into a display row, then links rows that belong to
 * a database to that database's documentation menu item. Hangfire payloads are deserialized
 * through two dictionaries, so repeated payloads and payload-argument pairs are processed once.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Scheduler.Models;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Documentations;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Hangfire.Common;
using Hangfire.Storage;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.App.Scheduler.Services;

public class SchedulerExecutionsService : ISchedulerExecutionsService
{
    private readonly IUnitOfWork unitOfWork;

    public SchedulerExecutionsService(IUnitOfWork unitOfWork) => this.unitOfWork = unitOfWork;

    public async Task<List<SchedulerExecutionRow>> GetAllExecutionsAsync(CancellationToken cancellationToken)
    {
        var schedulerExecutions = new List<SchedulerExecutionRow>();
        var allExecutions = await unitOfWork.SchedulerJobs.Query()
            .Include(j => j.State)
            .Include(j => j.JobParameter)
            .ToListAsync(cancellationToken);
        var allSchedulerDocumentations = await unitOfWork.Database.GetDataWithoutGlossaryForMenuAsync(cancellationToken);

        var invocationDatas = new Dictionary<string, InvocationData>();
        var jobs = new Dictionary<string, Hangfire.Common.Job>();

        foreach (var job in allExecutions)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var invocationData = invocationDatas.AddOrGet(job.InvocationData, InvocationData.DeserializePayload);
            // One InvocationData object is shared by all jobs with the same payload, so its
            // arguments are cleared and set again for each job. Without the reset, a job with no
            // arguments would inherit the previous job's arguments.
            invocationData.Arguments = null;

            if (string.IsNullOrEmpty(job.Arguments) == false)
            {
                invocationData.Arguments = job.Arguments;
            }

            // The job cache key joins payload and arguments. For example, two rows with payload P
            // and arguments A share one deserialized job, while P with B gets its own.
            var schedulerExecution = new SchedulerExecutionRow(jobs.AddOrGet(job.InvocationData + "_" + job.Arguments,
                    x => invocationData.DeserializeJob()),
                job);
            schedulerExecutions.Add(schedulerExecution);
        }

        foreach (var databaseExecution in schedulerExecutions.Where(x => x.DatabaseId > 0))
        {
            cancellationToken.ThrowIfCancellationRequested();

            // When no menu item matches the database id, null is passed to SetupDataSource.
            var databaseMenuItem = allSchedulerDocumentations.FirstOrDefault(d => d.DatabaseId == databaseExecution.DatabaseId);
            databaseExecution.SetupDataSource(databaseMenuItem);
        }

        return schedulerExecutions;
    }
}
