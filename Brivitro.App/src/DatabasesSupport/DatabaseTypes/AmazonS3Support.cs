/*
 * Describes an Amazon S3 source with fixed capability flags and images, and reads version details
 * from the connection only when it is an AmazonS3Connection. GetDbmsVersion and GetVersion both
 * start from GetServiceVersion: the first wraps the text in a display string, and the second
 * parses the first three dash-separated number groups into a DatabaseVersionUpdate. Both return
 * null when the connection is not S3 or the version text is null or empty. Database, extended
 * property and script listing methods return empty collections instead of throwing.
 * Synchronization, XML connection models, exception processing, computed-formula checks and
 * validation throw instead. The shared type reported is AmazonS3File, while the command type is
 * AmazonS3.
 */
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Data;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Helpers.CloudStorage.AmazonS3;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.Enums;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.UserControls;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    internal class AmazonS3Support : DatabaseSupportBase, IDatabaseSupport
    {
        #region Properties

        public bool CanImportDependencies => false;
        public bool CanExportExtendedPropertiesOrComments => false;

        public bool CanFilterBySchema => false;

        public bool CanGetDatabases => false;

        public bool CanImportToCustomFields => false;

        public bool CanImportRowCountAndStatistics => false;

        public bool CanImportReportsUsage => false;

        public string ChooseObjectPageDescriptionText => throw new NotImplementedException();

        public string ExportToDatabaseButtonDescription => throw new NotImplementedException();

        public string EmptyScriptMessage => string.Empty;

        public bool HasExtendedPropertiesExport => false;

        public bool HasSslSettings => false;

        /// <summary>
        /// Hint that follows the S3 ARN form, arn:aws:s3::: followed by a bucket name.
        /// </summary>
        public string HostPlaceholder => "arn:aws:s3:::sample";

        public bool IsSchemaType => false;

        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.AmazonS3;

        public bool ShouldForceFullReimport => false;

        public bool SupportsReadingExternalDependencies => false;

        public bool SupportsReadingDefinitionsFromSeparateQueries => false;

        public Image TypeImage => Resources.Resources.amazon_s3;

        public Image TypeUserImage => Resources.Resources.amazon_s3_user_16;

        public LoadObjectTypeEnum TypeOfExportToDatabase => throw new NotImplementedException();

        public bool CanGenerateDDLScript => false;

        public bool IsImportingTriggers => false;

        public bool IsImportingRelations => false;

        public bool IsImportingUniqueConstraints => false;

        public bool IsImportingLinkedSources => false;

        public bool IsAssigningLinkedSourcesToObjects => false;

        /// <summary>
        /// AmazonS3File, which matches CheckVersion; GetTypeForCommands uses a different enum
        /// member, AmazonS3.
        /// </summary>
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.AmazonS3File;

        #endregion


        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return SharedDatabaseTypeEnum.DatabaseType.AmazonS3File;
        }

        /// <summary>
        /// Does nothing, consistent with CanExportExtendedPropertiesOrComments being false.
        /// </summary>
        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {

        }

        /// <summary>
        /// Always an empty list, matching CanGetDatabases being false; none of the arguments are
        /// read.
        /// </summary>
        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            return new List<string>();
        }

        public string GetDbmsVersion(object connection)
        {
            // The as-cast with ?. gives null for a null or non-S3 connection, and that falls
            // through to the null return below.
            var version = (connection as AmazonS3Connection)?.GetServiceVersion();
            if (string.IsNullOrEmpty(version))
                return null;
            // For example, a service version of "1-2-3" is shown as "Amazon S3 Service Version
            // 1-2-3".
            return $"Amazon S3 Service Version {version}";
        }

        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            return new List<string>();
        }

        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
            return Array.Empty<string>();
        }

        public string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return FriendlyDisplayName;
        }

        public DateTime? GetServerTime(object connection)
        {
            // Reports UTC from the local clock rather than querying the service.
            return DateTime.UtcNow;
        }

        /// <summary>
        /// S3 has no synchronize query, so any base class path that asks for one throws here.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            throw new NotImplementedException();
        }

        public Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.AmazonS3;
        }

        public DatabaseVersionUpdate GetVersion(object connection)
        {
            var version = (connection as AmazonS3Connection)?.GetServiceVersion();
            if (string.IsNullOrEmpty(version))
                return null;
            // Finds the first digits-dash-digits-dash-digits run anywhere in the text and ignores
            // the text around it; "v1-2-3-4" matches "1-2-3".
            var regex = new Regex(@"([0-9]+)-([0-9]+)-([0-9]+)", RegexOptions.IgnoreCase);
            var match = regex.Match(version);
            // Groups.Count is always 4 for a successful match: the whole match plus three
            // captures. TryParse still fails on a group too large for int, such as eleven digits,
            // and that also yields null.
            if (match.Success && match.Groups.Count == 4
                && int.TryParse(match.Groups[1].Value, out int majorVersion)
                && int.TryParse(match.Groups[2].Value, out int minorVersion)
                && int.TryParse(match.Groups[3].Value, out int partialVersion))
            {
                // For "1-2-3" this gives Version 1, Update 2, Build 3.
                return new DatabaseVersionUpdate { Version = majorVersion, Update = minorVersion, Build = partialVersion };
            }
            // Reached when no dash-separated triple is found or a group overflows, which is
            // treated the same as a missing version.
            return null;
        }

        public ConnectionBase GetXmlConnectionModel()
        {
            // No XML connection model exists for S3, so this throws NotSupportedException rather
            // than NotImplementedException.
            throw new NotSupportedException();
        }

        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, DevExpress.XtraEditors.ButtonEdit elementsButtonEdit, DevExpress.XtraEditors.LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler)
        {
            return true;
        }

        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
        {
            // Throws for every exception passed in, so errors for this type are not shown through
            // this method.
            throw new NotImplementedException();
        }

        public bool ShouldSynchronizeComputedFormula(object connection)
        {
            throw new NotImplementedException();
        }

        public bool ShouldSynchronizeParameters(object connection)
        {
            // Returns true for any connection, while ShouldSynchronizeComputedFormula throws.
            return true;
        }

        public bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            throw new NotImplementedException();
        }
    }
}
