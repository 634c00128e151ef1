using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Interfaces.Synchronize;

namespace Brivitro.App.Tools.CommandLine.RefreshProfilingCommand
{
    /// <summary>
    /// Builds saved refresh profiling command files for the scheduler: no UI, errors go to the handler.
    /// </summary>
    static class RefreshProfilingCommandBuilder
    {
        /// <summary>
        /// The row is used as given, without reconnecting. Any exception is passed to the handler
        /// and reported as false instead of being thrown.
        /// </summary>
        public static bool CreateRefreshProfilingCommandLineFileForScheduler(IDatabaseRow databaseRow, IExceptionHandler exceptionHandler, Brivitro.App.Core.Tools.FilePathProvider.IFilePathProvider filePathProvider, string logDirectory)
        {
            return SchedulerCommandFileBuilder.CreateCommandLineFileForScheduler<Xml.RefreshProfiling>("Refresh Profiling", databaseRow, exceptionHandler, filePathProvider, logDirectory);
        }
    }
}
