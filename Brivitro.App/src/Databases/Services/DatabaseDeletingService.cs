/*
 * Removes databases by id, then removes the scheduler tasks tied to those same ids, then starts a
 * recalculation of the permission cache. Any exception from these steps is shown through
 * GeneralExceptionHandling with the given owner form, and the method returns false instead of
 * rethrowing.
 */
using Autofac.Features.OwnedInstances;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Permissions;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Scheduler.Services;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.Databases.Services
{
    public class DatabaseDeletingService : IDatabaseDeletingService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ISchedulerTasksDeleteService schedulerTasksDeleteService;
        private readonly IRecalculationPermissionsService permissionsService;
        public DatabaseDeletingService(IUnitOfWork unitOfWork, ISchedulerTasksDeleteService schedulerTasksDeleteService,
            IRecalculationPermissionsService permissionsService)
        {
            this.unitOfWork = unitOfWork;
            this.schedulerTasksDeleteService = schedulerTasksDeleteService;
            this.permissionsService = permissionsService;
        }

        /// <summary>
        /// Returns true only when the delete, the task removal and the start of the recalculation
        /// all run without throwing.
        /// </summary>
        public bool Delete(IEnumerable<int> databaseIds, Form owner = null)
        {
            try
            {
                unitOfWork.Database.Delete(databaseIds);

                // Passes the same id sequence as the database delete, so tasks are removed for
                // exactly the requested databases.
                schedulerTasksDeleteService.DeleteByDatabaseIds(databaseIds);

                permissionsService.RecalculateCacheForDatabasesAsync(System.Threading.CancellationToken.None);

                return true;
            }
            catch (System.Exception ex)
            {
                // owner becomes the parent window of the error message. Its default is null.
                GeneralExceptionHandling.Handle(ex, "Error while removing databases:", owner);
                return false;
            }
        }
    }
}
