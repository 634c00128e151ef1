/*
 * Decides which scheduler task types can be offered and drops the profiling task when profiling is
 * off. GetAllowedTasksTypes filters the full allowed list by ProfilingEnabled.
 * GetAllowedDatabaseTasksTypes filters the database-level list by DataProfilingIsDisabled. The
 * profiling mode is refreshed through a profiling service the constructor builds from the unit of
 * work and the injected manager service.
 */
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Scheduler.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Scheduler.Services
{
    public class SchedulerTaskTypesProvider : ISchedulerTaskTypesProvider
    {
        private readonly IDataProfilingManagerService dataProfilingManagerService;
        private readonly IDataProfilingService dataProfilingService;

        public SchedulerTaskTypesProvider(IUnitOfWork unitOfWork, IDataProfilingManagerService dataProfilingManagerService)
        {
            this.dataProfilingManagerService = dataProfilingManagerService;
            // The profiling service is built here, not injected, and gets the same manager
            // instance that the filter methods read.
            ColumnProfilingTypeConverter profilingTypeConverter = new ColumnProfilingTypeConverter();
            dataProfilingService = new DataProfilingService(unitOfWork, this.dataProfilingManagerService,
                profilingTypeConverter);
        }

        public IEnumerable<JobType> GetAllowedTasksTypes()
        {
            if (!dataProfilingManagerService.ProfilingEnabled)
            {
                // Except removes PROFILING_TASK and any duplicates and keeps first-seen order. It
                // is lazy, so the filtering runs when the result is enumerated.
                return TaskTypes.AllowedTypes.Except(new[] { TaskTypes.PROFILING_TASK });
            }
            else
            {
                return TaskTypes.AllowedTypes;
            }
             
        }

        public IEnumerable<JobType> GetAllowedDatabaseTasksTypes()
        {
            if (dataProfilingManagerService.DataProfilingIsDisabled)
            {
                // This checks a different flag from GetAllowedTasksTypes, so the two lists can
                // disagree about profiling.
                return TaskTypes.AllowedDatabaseTypes.Except(new[] { TaskTypes.PROFILING_TASK });
            }
            else
            {
                return TaskTypes.AllowedDatabaseTypes;
            }
        }

        public void RefreshDataProfilingKillerSwitchMode()
        {
            // Only delegates. The add-tasks chooser calls this before it asks for the database
            // task types.
            dataProfilingService.RefreshDataProfilingKillerSwitchMode();         
        }
    }
}
