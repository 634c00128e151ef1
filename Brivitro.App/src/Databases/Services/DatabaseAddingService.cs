/*
 * Turns a DatabaseRow from the caller into a repository Databases entity, inserts it through the
 * shared unit of work, copies the generated id back onto the row and then starts a
 * permission-cache recalculation. InsertDatabase maps the full set of connection settings through
 * ConvertDatabaseRowToDatabases. If that first attempt throws, it clears the password, lineage,
 * default schema and dialect, discards the pending changes and inserts the same entity again, then
 * tells the user that some parameters were not stored. InsertBaseInformationDatabase makes one
 * attempt with a smaller entity that carries no user, password, port, filter, SSL or SSH settings.
 */
using Autofac.Features.OwnedInstances;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Permissions;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.CustomMessageBox;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.LicenseShared;
using Brivitro.Shared.Enums;
using System;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Databases.Services
{
    public class DatabaseAddingService : IDatabaseAddingService
    {
        /// <summary>
        /// Shared unit of work used for every insert and for RejectChanges before the retry in
        /// InsertDatabase.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Passed to each RecalculationPermissionsService created after a successful insert.
        /// </summary>
        private readonly IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory;

        public DatabaseAddingService(IUnitOfWork unitOfWork, IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory)
        {
            this.unitOfWork = unitOfWork;
            this.concurrentUnitOfWorkFactory = concurrentUnitOfWorkFactory;
        }

        /// <summary>
        /// Returns true if either the full insert or the reduced retry succeeds. Returns false only
        /// when the retry also throws, after passing the exception to exceptionHandler when one is
        /// given. owner is only used as the parent of the information message shown after a retry.
        /// </summary>
        public bool InsertDatabase(DatabaseRow database, bool saveInsertFilter, IExceptionHandler exceptionHandler, System.Windows.Forms.Form owner = null)
        {
            // Computed from the row before the File branch below changes Password, User and Port,
            // so it sees the values the caller supplied.
            string connectionType = Brivitro.Import.Interfaces.ConnectionTypeService.GetConnectionType(database);

            // For Oracle, OracleEBS and MongoDB rows that use a file connection, the connection
            // string is moved into Password, and the user, SRV flag and port are cleared. This
            // changes the caller's row object in place, not only the stored entity.
            if (database.Type == SharedDatabaseTypeEnum.DatabaseType.Oracle || database.Type == SharedDatabaseTypeEnum.DatabaseType.OracleEBS || database.Type == SharedDatabaseTypeEnum.DatabaseType.MongoDB)
            {
                if (database.GeneralConnectionType == Brivitro.Import.Enums.GeneralConnectionTypeEnum.GeneralConnectionType.File)
                {
                    database.Password = database.ConnectionString;
                    database.User = null;
                    database.MongoDBIsSrv = false;
                    database.Port = null;
                }
            }
            // The entity is built once and reused by the retry, so the fields cleared there are
            // overwritten on this same object.
            var repositoryDatabase = ConvertDatabaseRowToDatabases(database, saveInsertFilter, connectionType);

            try
            {
                unitOfWork.Database.Insert(repositoryDatabase);
                unitOfWork.Save();

                // Runs only after Save returns, so the recalculation happens only when the row has
                // been written.
                new RecalculationPermissionsService(concurrentUnitOfWorkFactory).RecalculateCacheForDatabasesAsync();
                
                // The id and Guid are copied back onto the caller's row so that later code can
                // find the stored database.
                database.Id = repositoryDatabase?.DatabaseId;
                database.DocumentationGuid = repositoryDatabase?.Guid.ToString();
                return true;
            }
            catch
            {
            }
            // Reached after any exception in the first attempt. The fields below are removed from
            // the entity before it is inserted again.
            try
            {
                repositoryDatabase.Password = null;
                repositoryDatabase.ImportAutomaticLineage = null;
                repositoryDatabase.DefaultSchema = null;
                repositoryDatabase.SqlDialect = null;
                // Reset to true, the same value the mapping uses when ParseSQL is null.
                repositoryDatabase.ParseSql = true;

                // Drops the failed pending insert from the unit of work, so the next Save sends
                // only the reduced entity.
                unitOfWork.RejectChanges();
                unitOfWork.Database.Insert(repositoryDatabase);
                unitOfWork.Save();

                database.Id = repositoryDatabase?.DatabaseId;
                database.DocumentationGuid = repositoryDatabase?.Guid.ToString();
                // The user is told after the reduced save has succeeded. The id and Guid are
                // already set on the row at this point.
                GeneralMessageBoxesHandling.Show("Due to the security reasons some of your connection parameters won't be stored. You'll have to retype them at each documentation update.", "Skipped storing connection parameters",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, null, 1, owner, null, null);

                new RecalculationPermissionsService(concurrentUnitOfWorkFactory).RecalculateCacheForDatabasesAsync();
                return true;
            }
            catch (Exception ex)
            {
                // With a null handler, the failure is reported only through the false return
                // value.
                exceptionHandler?.Handle(ex, "Error while adding database:");
                return false;
            }
        }

        /// <summary>
        /// Unlike InsertDatabase, this inserts a reduced entity once with no retry. It copies
        /// ParseSQL as is, without the true default, and sets no SqlDialect fallback. Only the id
        /// is written back, not DocumentationGuid.
        /// </summary>
        public bool InsertBaseInformationDatabase(DatabaseRow database, IExceptionHandler exceptionHandler = null)
        {
            // InstanceIdentifier follows the same rule as in ConvertDatabaseRowToDatabases: an
            // identifier string for most types, and for Oracle, OracleEBS and MongoDB the SRV
            // marker or null.
            var repositoryDatabase = new Repository.EntityFrameworkModel.Models.Databases()
            {
                Name = database.Name,
                Title = database.Title,
                Host = database.Host,
                Type = SharedDatabaseTypeEnum.TypeToString(database.Type),
                Class = SharedDatabaseClassEnum.TypeToString(database.DatabaseClass),
                ServiceName = database.ServiceName,
                OracleSid = database.OracleSid,
                InstanceIdentifier = database.Type != SharedDatabaseTypeEnum.DatabaseType.Oracle && database.Type != SharedDatabaseTypeEnum.DatabaseType.OracleEBS && database.Type != SharedDatabaseTypeEnum.DatabaseType.MongoDB ?
                    Brivitro.Import.Enums.InstanceIdentifierEnum.TypeToString(database.InstanceIdentifier) : database.MongoDBIsSrv ? Enums.SrvEnum.TypeToString(Enums.SrvEnum.Srv.SRV) : null,
                Description = database.Description,
                DescriptionSearch = database.DescriptionSearch,
                DifferentSchema = database.UseDifferentSchema,
                MultipleSchemas = database.HasMultipleSchemas,
                DbmsVersion = database.DbmsVersion,
                PerspectiveName = database.Perspective,
                Param1 = database.Param1,
                Param2 = database.Param2,
                Param3 = database.Param3,
                Param4 = database.Param4,
                Param5 = database.Param5,
                Param6 = database.Param6,
                Param7 = database.Param7,
                Param8 = database.Param8,
                Param9 = database.Param9,
                Param10 = database.Param10,
                SqlDialect = database.SqlDialect,
                IsCustomConnector = database.IsCustomConnector,
                CustomConnectorFilePath = database.CustomConnectorFilePath,
                CustomConnectorId = database.CustomConnectorId,
                AppendOnlyImport = database.AppendOnlyImport,
                ImportAutomaticLineage = database.ImportAutomaticLineage,
                ParseSql = database.ParseSQL,
                ImportBasicStatistics = database.ImportBasicStatistics,
                ImportReportsUsage = database.ImportReportsUsage,
                ImportCopyHistory = database.ImportCopyHistory
            };

            try
            {
                unitOfWork.Database.Insert(repositoryDatabase);
                unitOfWork.Save();

                database.Id = repositoryDatabase?.DatabaseId;
                // Called only after the insert is saved, as in InsertDatabase.
                new RecalculationPermissionsService(concurrentUnitOfWorkFactory).RecalculateCacheForDatabasesAsync();
                return true;
            }
            catch (Exception ex)
            {
                // A null handler makes the failure visible only through the false result.
                exceptionHandler?.Handle(ex, "Error while adding database:");
                return false;
            }
        }

        /// <summary>
        /// Maps every stored connection field of the row and passes saveInsertFilter to GetFilter.
        /// Password is taken from PasswordEncrypted, not from Password, and the SSL paths are null
        /// when SSLSettings is null.
        /// </summary>
        private Repository.EntityFrameworkModel.Models.Databases ConvertDatabaseRowToDatabases(DatabaseRow database, bool saveInsertFilter, string connectionTypeValue)
        {
            // InstanceIdentifier: for any type other than Oracle, OracleEBS and MongoDB, the row's
            // InstanceIdentifier is stored as a string. For those three types, the SRV marker is
            // stored when MongoDBIsSrv is true, and null otherwise.
            var repositoryDatabase = new Repository.EntityFrameworkModel.Models.Databases()
            {
                Name = database.Name,
                Title = database.Title,
                ConnectionType = connectionTypeValue,
                Host = database.Host,
                User = database.User,
                Password = database.PasswordEncrypted,
                Type = SharedDatabaseTypeEnum.TypeToString(database.Type),
                WindowsAuthentication = database.WindowsAutentication,
                Class = SharedDatabaseClassEnum.TypeToString(database.DatabaseClass),
                Port = database.Port,
                ServiceName = database.ServiceName,
                OracleSid = database.OracleSid,
                InstanceIdentifier = database.Type != SharedDatabaseTypeEnum.DatabaseType.Oracle && database.Type != SharedDatabaseTypeEnum.DatabaseType.OracleEBS && database.Type != SharedDatabaseTypeEnum.DatabaseType.MongoDB ?
                    Brivitro.Import.Enums.InstanceIdentifierEnum.TypeToString(database.InstanceIdentifier) : database.MongoDBIsSrv ? Enums.SrvEnum.TypeToString(Enums.SrvEnum.Srv.SRV) : null,
                Description = database.Description,
                DescriptionSearch = database.DescriptionSearch,
                DifferentSchema = database.UseDifferentSchema,
                MultipleSchemas = database.HasMultipleSchemas,
                Filter = database.GetFilter(saveInsertFilter),
                DbmsVersion = database.DbmsVersion,
                AuthenticationDatabase = database.MongoDBAuthenticationDatabase,
                ReplicaSet = database.MongoDBReplicaSet,
                Multihost = database.MultiHost,
                SslType = database.SSLType,
                SslKeyPath = database.SSLSettings?.KeyPath,
                SslCertPath = database.SSLSettings?.CertPath,
                SslCaPath = database.SSLSettings?.CAPath,
                ConnectionRole = database.ConnectionRole,
                PerspectiveName = database.Perspective,
                Param1 = database.Param1,
                Param2 = database.Param2,
                Param3 = database.Param3,
                Param4 = database.Param4,
                Param5 = database.Param5,
                Param6 = database.Param6,
                Param7 = database.Param7,
                Param8 = database.Param8,
                Param9 = database.Param9,
                Param10 = database.Param10,
                ImportAutomaticLineage = database.ImportAutomaticLineage,
                ImportBasicStatistics = database.ImportBasicStatistics,
                ImportReportsUsage = database.ImportReportsUsage,
                DefaultSchema = database.DefaultSchema,
                SqlDialect = database.SqlDialect,
                IsCustomConnector = database.IsCustomConnector,
                CustomConnectorFilePath = database.CustomConnectorFilePath,
                CustomConnectorId = database.CustomConnectorId,
                ParseSql = database.ParseSQL ?? true,
                ImportCopyHistory = database.ImportCopyHistory,
                SshConnectionDetails = database.SSHConnectionDetailsJson,
                AppendOnlyImport = database.AppendOnlyImport
            };

            // A null, empty or whitespace dialect is replaced with one derived from the database
            // type. The retry in InsertDatabase sets SqlDialect to null after this mapping, so
            // that fallback is lost there.
            if(string.IsNullOrWhiteSpace(database.SqlDialect))
            {
                repositoryDatabase.SqlDialect = DataFlowHelper.GetSqlLanguageString(database.Type);
            }

            return repositoryDatabase;
        }
    }
}
