/*
 * Builds a TestConnectionJobExecutor for a database row, wrapped in a Result.
 */
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Jobs.TestConnection
{
    public interface ITestConnectionJobBuilder
    {
        Result<TestConnectionJobExecutor> Build(IDatabaseRow database);
    }
}
