/*
 * Runs a connection test for a database by queuing a test job for the scheduler's agents and
 * waiting for the answer. It checks that at least one agent is active, builds and submits the job,
 * and confirms the job row exists. It then waits on the response receiver. Whatever the outcome,
 * any created execution is removed from the scheduler repository afterwards.
 */
using System.Linq.Expressions;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Scheduler.Jobs.TestConnection;
using Brivitro.CustomControls;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Scheduler;
using Brivitro.Scheduler.Enums;
using Microsoft.EntityFrameworkCore;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Services;

public class SchedulerConnectionTester : ISchedulerConnectionTester
{
    private readonly IUnitOfWork unitOfWork;
    private readonly ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider;
    private readonly ITestConnectionResponseReceiver testConnectionResponseReceiver;
    private readonly ITestConnectionJobBuilder testConnectionJobBuilder;

    public SchedulerConnectionTester(
        IUnitOfWork unitOfWork, ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider,
        ITestConnectionResponseReceiver testConnectionResponseReceiver,
        ITestConnectionJobBuilder testConnectionJobBuilder)
    {
        this.unitOfWork = unitOfWork;
        this.schedulerHangfireRepositoryProvider = schedulerHangfireRepositoryProvider;
        this.testConnectionResponseReceiver = testConnectionResponseReceiver;
        this.testConnectionJobBuilder = testConnectionJobBuilder;
    }

    public async Task<Result> TestConnectionAsync(IDatabaseRow database, CancellationToken cancellationToken)
    {
        // Stays -1 until the job is created, so cleanup skips deletion when the flow stops
        // earlier. That includes the case where the returned id is not numeric and long.Parse
        // throws.
        long executionId = -1;
        var repository = schedulerHangfireRepositoryProvider.GetRepository();

        try
        {
            if (!repository.GetAgents().Any(x => x.Status == AgentStatus.Active))
            {
                return Result.Error(null, "There are no active Agents to test the connection.");
            }

            var executorResult = testConnectionJobBuilder.Build(database);
            if (executorResult.IsFailure)
            {
                return Result.From(executorResult);
            }

            var createResult = executorResult.Data.Execute(schedulerHangfireRepositoryProvider, cancellationToken);
            executionId = long.Parse(createResult);

            // The id returned by Execute is checked against the jobs table first, so a row that
            // was not stored fails fast instead of leaving the caller waiting on it.
            if (unitOfWork.SchedulerJobs.Query()
                    .Any(x => x.Id == executionId) == false)
            {
                return Result.Error(null, "The test execution was not added. Please try again.");
            }

            ProgressWaitFormInvoker.ChangeWaitFormLabel("Waiting for the Agent's response...");
            return await testConnectionResponseReceiver.Receive(executionId, cancellationToken);
        }
        finally
        {
            // Deletion errors are swallowed so that cleanup never replaces the test result or an
            // exception already in flight.
            try
            {
                if (executionId > 0)
                {
                    repository?.DeleteExecution(executionId);
                }
            }
            catch
            {
                //ignore
            }
        }
    }
}
