/*
 * Copies documentation from one database to another, possibly between repositories, through a
 * single CopyDocumentation call on the unit of work, then recalculates the permission cache. The
 * call is given the license id of the current login, the product version and a 1/0 history-saving
 * flag.
 */
using Autofac.Features.OwnedInstances;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.History.Helpers;
using Brivitro.App.Permissions;
using static Brivitro.App.Tools.Licenses;
using Brivitro.Data.Base.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Scheduler.Services;

namespace Brivitro.App.Databases.Services
{
    public class DatabaseCopyService : IDatabaseCopyService
    {
        private readonly IUnitOfWork unitOfWork;

        public DatabaseCopyService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public void CopyDatabase(int sourceId, int destinationId, string sourceRepository, string destinationRepository, int syncDescriptions, int syncUserObjects)
        {
            // The license is looked up for the current login user on the configured connection
            // string, on every call.
            var licenseId = StaticData.LicenseHelper.GetLicenseIdForLogin(StaticData.BrivitroConnectionDetails.BrivitroConnectionString, LoginStrategy.GetUserName());
            // The history setting is passed as an integer flag: 1 when saving is enabled, 0
            // otherwise.
            var isSavingChanges = HistoryProperties.SavingEnabled ? 1 : 0;
            unitOfWork.Database.CopyDocumentation(sourceId, destinationId, sourceRepository, destinationRepository, syncDescriptions, syncUserObjects, licenseId, StaticData.ProductVersion, isSavingChanges);
            // Uses the static factory rather than a factory passed into the constructor.
            new RecalculationPermissionsService(StaticData.ConcurrentUnitOfWorkFactory).RecalculateCacheForDatabasesAsync();
        }
    }
}
