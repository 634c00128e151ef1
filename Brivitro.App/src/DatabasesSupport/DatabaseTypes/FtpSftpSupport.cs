/*
 * Describes an FTP/SFTP source type, which supports almost none of the database features of other
 * source types. The members are fixed flags, empty results or constant values, and several of them
 * throw NotSupportedException: synchronization, the XML connection model, exception processing,
 * computed-formula synchronization and database validation. The one piece of real logic is
 * GetDefaultPort, a static helper that maps a protocol to its default port through the two
 * constants.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    internal class FtpSftpSupport : DatabaseSupportBase, IDatabaseSupport, IDatabaseSupportShared
    {
        /// <summary>
        /// Ports are stored as strings and are returned unchanged by GetDefaultPort.
        /// </summary>
        public const string DEFAULT_PORT_FTP = "21";
        public const string DEFAULT_PORT_SFTP = "22";

        public bool CanImportDependencies => false;
        public bool CanExportExtendedPropertiesOrComments => false;
        public bool CanFilterBySchema => false;
        public bool CanGetDatabases => false;
        public bool CanImportToCustomFields => false;
        public bool CanImportRowCountAndStatistics => false;
        public bool CanImportReportsUsage => false;
        public string ChooseObjectPageDescriptionText => throw new NotSupportedException();
        public string ExportToDatabaseButtonDescription => throw new NotSupportedException();
        public string EmptyScriptMessage => string.Empty;
        public bool HasExtendedPropertiesExport => false;
        /// <summary>
        /// This source type has SSL settings, unlike the flags here that turn schema filtering and
        /// database listing off.
        /// </summary>
        public bool HasSslSettings => true;
        public string HostPlaceholder => null;
        public bool IsSchemaType => false;
        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.FtpSftp;
        public bool ShouldForceFullReimport => false;
        public bool SupportsReadingExternalDependencies => false;
        public bool SupportsReadingDefinitionsFromSeparateQueries => false;

        public Image TypeImage => Resources.Resources.FTP_SFTP_16;
        public Image TypeUserImage => Resources.Resources.FTP_SFTP_user_16;

        public LoadObjectTypeEnum TypeOfExportToDatabase => throw new NotSupportedException();
        public bool CanGenerateDDLScript => false;
        public bool IsImportingTriggers => false;
        public bool IsImportingRelations => false;
        public bool IsImportingUniqueConstraints => false;
        public bool IsImportingLinkedSources => false;
        public bool IsAssigningLinkedSourcesToObjects => false;
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.FTP_SFTP;

        /// <summary>
        /// Ignores both arguments and always returns FTP_SFTP.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return SharedDatabaseTypeEnum.DatabaseType.FTP_SFTP;
        }

        /// <summary>
        /// Returns without any action instead of throwing, so calling it has no effect.
        /// </summary>
        public void ExportExtendedPropertiesOrComments(Brivitro.App.Tools.Export.BackgroundProcessingWorker exportWorker,
            string connectionString, int currentDatabaseId,
            ChooseCustomFieldsUserControl chooseCustomFieldsUserControl,
            ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
        }

        /// <summary>
        /// Always returns an empty list, which matches CanGetDatabases being false.
        /// </summary>
        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name,
            string warehouse, IImportExceptionHandler exceptionHandler)
        {
            return new List<string>();
        }

        public string GetDbmsVersion(object connection)
        {
            return string.Empty;
        }

        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            return new List<string>();
        }

        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(
            BackgroundProcessingWorker exportWorker, string connectionString,
            int currentDatabaseId,
            ChooseCustomFieldsUserControl chooseCustomFieldsUserControl,
            ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
            return Array.Empty<string>();
        }

        public string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return FriendlyDisplayName;
        }

        /// <summary>
        /// Only FTP maps to "21". Every other value, including SFTP, falls to "22". For example,
        /// FTP gives "21" and SFTP gives "22".
        /// </summary>
        public static string GetDefaultPort(FtpSftpProtocol.FtpSftpProtocolEnum protocol)
        {
            return protocol == FtpSftpProtocol.FtpSftpProtocolEnum.FTP ? DEFAULT_PORT_FTP : DEFAULT_PORT_SFTP;
        }

        /// <summary>
        /// Uses the local machine's UTC clock, not the remote server's time.
        /// </summary>
        public DateTime? GetServerTime(object connection)
        {
            return DateTime.UtcNow;
        }

        /// <summary>
        /// Throws for every call, so no synchronization model can be built for this type.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            throw new NotSupportedException();
        }

        public DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.FtpSftp;
        }

        /// <summary>
        /// Version and Update are both 1. Build is not set, so it keeps its default value.
        /// </summary>
        public DatabaseVersionUpdate GetVersion(object connection)
        {
            return new DatabaseVersionUpdate()
            {
                Version = 1,
                Update = 1
            };
        }

        /// <summary>
        /// Throws, because no XML connection model exists for this type.
        /// </summary>
        public ConnectionBase GetXmlConnectionModel()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Leaves elements unchanged and reports success.
        /// </summary>
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements,
            ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl,
            IExceptionHandler exceptionHandler)
        {
            return true;
        }

        /// <summary>
        /// Throws on every call, so callers cannot send exceptions for this type through here.
        /// </summary>
        public void ProcessException(Exception ex, string name, string warehouse,
            Form owner = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws, while ShouldSynchronizeParameters below returns true.
        /// </summary>
        public bool ShouldSynchronizeComputedFormula(object connection)
        {
            throw new NotSupportedException();
        }

        public bool ShouldSynchronizeParameters(object connection)
        {
            return true;
        }

        /// <summary>
        /// Throws on every call, so the connection string and name are never checked here.
        /// </summary>
        public bool ValidateDatabase(string connectionString, string name,
            ref string message)
        {
            throw new NotSupportedException();
        }
    }
}
