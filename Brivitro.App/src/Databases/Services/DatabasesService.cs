/*
 * Answers two yes/no questions about the repository's databases. Each method opens its own owned
 * concurrent unit of work and disposes it at the end of the using block.
 * IsAnyDatabaseImportedByUser compares database creation times against the earliest version
 * record. HasNoSampleDocumentation checks for databases that are neither sample nor manual ones.
 */
using System;
using System.Linq;
using Autofac.Features.OwnedInstances;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Scripts;
using Brivitro.Helpers.Extensions;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Databases.Services
{
    public class DatabasesService : IDatabasesService
    {
        private readonly IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory;
        public DatabasesService(IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory)
        {
            this.concurrentUnitOfWorkFactory = concurrentUnitOfWorkFactory;
        }

        /// <summary>
        /// The cutoff is the earliest Version creation time plus 5 seconds. For example, with the
        /// oldest version at 10:00:00 the cutoff is 10:00:05, so a database created at 10:00:03 is
        /// ignored and one created at 10:00:06 makes the result true. With no versions,
        /// FirstOrDefault gives DateTime.MinValue, so almost any database counts.
        /// </summary>
        public bool IsAnyDatabaseImportedByUser()
        {
            using (Owned<IConcurrentUnitOfWork> unitOfWorkOwned = concurrentUnitOfWorkFactory.Create())
            {
                var oldestVersionCreationDate = unitOfWorkOwned.Value.Version.Query().Select(x => x.CreationDate)
                    .OrderBy(x => x).FirstOrDefault().AddSeconds(5);

                // The type filter runs in the query. Rows whose Type equals the UNIVERSAL_DESIGN
                // class string or either inventory type string are excluded. The date comparison
                // is done in memory after ToList.
                var databasesCreationDates = unitOfWorkOwned.Value
                    .Database.Query().Where(x =>
                        x.Type != DatabaseClassEnumExtensions.ClassToString(SharedDatabaseClassEnum.DatabaseClass.UNIVERSAL_DESIGN) &&
                        x.Type != SharedDatabaseTypeEnumExtensions.TypeToString(SharedDatabaseTypeEnum.DatabaseType.BrivitroInventory) &&
                        x.Type != SharedDatabaseTypeEnumExtensions.TypeToString(SharedDatabaseTypeEnum.DatabaseType.BrivitroInventory2)).Select(x => x.CreationDate)
                    .ToList();

                return databasesCreationDates.Any(item => item > oldestVersionCreationDate);
            }
        }

        /// <summary>
        /// Returns true when at least one database has a name outside the sample name list and a
        /// type other than MANUAL or MANUAL_REPORTING. It returns false when every database is a
        /// sample or a manual one.
        /// </summary>
        public bool HasNoSampleDocumentation()
        {
            using (Owned<IConcurrentUnitOfWork> unitOfWorkOwned = concurrentUnitOfWorkFactory.Create())
            {
                return unitOfWorkOwned.Value.Database.Query().Where(d => !RepositoryFileReader.sampleDatabaseNames.Contains(d.Name))
                                                            .Where(d => d.Type != "MANUAL" &&
                                                            d.Type != "MANUAL_REPORTING").Any();
            }
        }
    }
}
