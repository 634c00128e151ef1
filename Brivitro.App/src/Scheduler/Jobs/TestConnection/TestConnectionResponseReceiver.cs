/*
 * Polls Hangfire for the state of a test-connection job and turns that state into a Result. Each
 * pass fetches the execution details and treats the first history entry as the latest state.
 * Failed returns an error carrying the recorded exception message, Succeeded returns success, and
 * any other state waits two seconds and polls again. A pass with missing details or history counts
 * as a miss; after four misses, or on cancellation, polling stops with an error.
 */
using Hangfire;
using Hangfire.Common;
using Hangfire.Server;
using Hangfire.States;
using Hangfire.Storage.Monitoring;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Scheduler;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs.TestConnection;
using Brivitro.Shared.Tools.Utils;
using Brivitro.Helpers.Extensions;

namespace Brivitro.App.Scheduler.Jobs.TestConnection
{
    public class TestConnectionResponseReceiver : ITestConnectionResponseReceiver
    {
        private readonly ISchedulerHangfireRepositoryProvider repositoryProvider;

        public TestConnectionResponseReceiver(ISchedulerHangfireRepositoryProvider repositoryProvider)
        {
            this.repositoryProvider = repositoryProvider;
        }

        public async Task<Result> Receive(long executionId, CancellationToken cancellationToken)
        {
            try
            {
                var repository = repositoryProvider.GetRepository();
                // Only passes with no details or no history advance this counter; waiting on a
                // pending state does not. After four misses it reaches 4, which fails the "<= 3"
                // test and ends the loop.
                int retryCounter = 0;

                while (!cancellationToken.IsCancellationRequested && retryCounter <= 3)
                {
                    var details = repository.ExecutionDetails(executionId);

                    if (details == null)
                    {
                        retryCounter++;
                        // A missed pass retries immediately, with no delay, so the four misses can
                        // happen in quick succession.
                        continue;
                    }

                    var lastStateChange = details.History.FirstOrDefault();

                    if (lastStateChange == null)
                    {
                        retryCounter++;
                        continue;
                    }

                    if (lastStateChange.StateName == FailedState.StateName)
                    {
                        // For a failed job, Hangfire stores the failure text under the
                        // ExceptionMessage key of the state data.
                        var exceptionMessage = lastStateChange.Data["ExceptionMessage"];

                        return Result.Error(null, exceptionMessage);
                    }
                    else
                    {
                        if (lastStateChange.StateName == SucceededState.StateName)
                        {
                            return Result.Success();
                        }
                        else
                        {
                            // States such as Enqueued or Processing reach this wait. The delay
                            // throws when cancelled, and the catch below returns "Operation
                            // canceled." for exceptions its filter accepts.
                            await Task.Delay(2000, cancellationToken);

                            continue;
                        }
                    }

                }

                // This is checked before cancellation, so when both conditions hold, the retry
                // message is returned.
                if (retryCounter > 3)
                {
                    return Result.Error(null, "Could not verify the connection.");
                }
                else if (cancellationToken.IsCancellationRequested)
                {
                    return Result.Error(null, "Operation canceled.");
                }
                else
                {
                    return Result.Error(null, "Testing connection has failed.");
                }
            }
            catch (Exception exc) when (exc.IsOperationCanceled())
            {
                return Result.Error(null, "Operation canceled.");
            }
        }

    }
}
