/*
 * Describes Apache Atlas as a source with a fixed set of capability flags, most of them false,
 * plus the few operations the import flow calls. Calls that depend on a connection expect an
 * AtlasClient. The host-based GetDatabases builds a client and lists its services, while
 * GetDbmsVersion and GetVersion read the version from a client they are given, blocking on its
 * async API. Export, script and validation entry points throw NotSupportedException. Virtual
 * members let a derived type replace the panel, images, version check, command type and XML
 * connection model.
 */
using Brivitro.Import;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.Tools;
using Brivitro.App.UserControls;
using Brivitro.App.Tools.Export;
using Brivitro.CustomMessageBox;
using Parsers;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.ApacheAtlas;
using Brivitro.Data.Commands.Enums;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.ApacheAtlasCatalog;
using System.Drawing;
using Brivitro.Resources;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Data;
using Newtonsoft.Json.Linq;
using Brivitro.App.Classes;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Import.Tools.CommandLine.Xml;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    class ApacheAtlasSupport : DatabaseSupportBase, IDatabaseSupport
    {
        public bool CanCreateImportCommand => true;
        public bool CanExportExtendedPropertiesOrComments => false;
        public bool CanFilterBySchema => false;
        public bool CanGetDatabases => true;
        public bool CanImportToCustomFields => true;
        public bool CanImportRowCountAndStatistics => false;
        public bool CanImportReportsUsage => false;
        public string ChooseObjectPageDescriptionText => "Choose which objects' comments to export to the database.";
        public string ExportToDatabaseButtonDescription => "Export comments to database";
        public string EmptyScriptMessage => "The script is not available.";
        public bool HasExtendedPropertiesExport => false;
        public bool CanImportDependencies => false;
        public bool HasSslSettings => false;
        public bool IsSchemaType => false;
        public virtual PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.ApacheAtlas;
        public bool ShouldForceFullReimport => false;
        public bool SupportsReadingExternalDependencies => false;
        public bool SupportsReadingDefinitionsFromSeparateQueries => false;
        public virtual System.Drawing.Image TypeImage => Brivitro.Resources.Resources.apache_atlas_16;
        public virtual Image TypeUserImage => Brivitro.Resources.Resources.apache_atlas_user_16;
        /// <summary>
        /// Unlike the other flags, reading this property throws, so no code path may touch it for
        /// this type.
        /// </summary>
        public Tools.LoadObjectTypeEnum TypeOfExportToDatabase => throw new NotSupportedException();
        public bool CanGenerateDDLScript => false;
        public bool IsImportingTriggers => false;
        public bool IsImportingRelations => false;
        public bool IsImportingUniqueConstraints => false;
        public bool IsImportingLinkedSources => false;
        public bool IsAssigningLinkedSourcesToObjects => false;
        public string HostPlaceholder => null;
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.ApacheAtlas;

        /// <summary>
        /// Returns ApacheAtlas for any connection and version without inspecting either, so no
        /// version gating happens here.
        /// </summary>
        public virtual SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return SharedDatabaseTypeEnum.DatabaseType.ApacheAtlas;
        }

        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString,
            int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl,
            ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The connection-string overload always yields an empty list; services are listed only
        /// through the host and port overloads below.
        /// </summary>
        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse,
            IImportExceptionHandler exceptionHandler)
        {
            return new List<string>();
        }

        /// <summary>
        /// Forwards to the string-port overload; a null port becomes an empty string, because
        /// Nullable&lt;int&gt;.ToString() returns "" when it has no value.
        /// </summary>
        public List<string> GetDatabases(string host, int? port, string login, string password, string sslType,
            SplashScreenManager splashScreenManager, IImportExceptionHandler exceptionHandler)
        {
            return GetDatabases(host, port.ToString(), login, password, sslType, splashScreenManager, exceptionHandler);
        }

        public virtual List<string> GetDatabases(string host, string port, string login, string password, string sslType,
            SplashScreenManager splashScreenManager, IImportExceptionHandler exceptionHandler)
        {
            try
            {
                // SSL is on only when the SSL type string maps to SSLType.ApacheAtlas; any other
                // mapped value connects without it.
                bool ssl = SSLTypeEnum.StringToType(sslType) == SSLTypeEnum.SSLType.ApacheAtlas;
                AtlasClient atlasClient = new AtlasClient(host, port, login, password, ssl);
                // The Atlas service names are returned as the list of databases.
                return atlasClient.GetAtlasServiceList();
            }
            catch (Exception ex)
            {
                // The wait form is hidden first so the error message box is not left behind a
                // visible splash screen.
                if (splashScreenManager != null)
                {
                    CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false, null);
                }

                exceptionHandler?.ShowMessageBox(ex.Message, "Error", Brivitro.Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok,
                    Brivitro.Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Error);
            }
            // After a failure the caller gets an empty list, not null.
            return new List<string>();
        }

        public string GetDbmsVersion(object connection)
        {
            // Anything other than an AtlasClient, null included, yields an empty string instead of
            // an error.
            if (!(connection is AtlasClient atlasClient))
            {
                return string.Empty;
            }

            // Task.Run moves the async call onto the thread pool, so its continuations do not need
            // the caller's synchronization context while this thread blocks;
            // GetAwaiter().GetResult() rethrows the original exception rather than an
            // AggregateException.
            return Task.Run(async () => await atlasClient.GetVersionAsync()).GetAwaiter().GetResult();
        }

        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            return new List<string>();
        }

        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker,
            string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl,
            ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
            throw new NotSupportedException();
        }

        public string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return FriendlyDisplayName;
        }

        public DateTime? GetServerTime(object connection)
        {
            // Returns the local machine's clock; the connection is not queried.
            return DateTime.Now;
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            // Overrides the base hook so that synchronization uses the Atlas-specific query model.
            return new SynchronizeApacheAtlas(synchronizeParameters);
        }

        public virtual Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.ApacheAtlas;
        }

        public virtual DatabaseVersionUpdate GetVersion(object connection)
        {
            if (!(connection is AtlasClient atlasClient))
            {
                return new DatabaseVersionUpdate();
            }
            string result = Task.Run(async () => await atlasClient.GetVersionAsync()).GetAwaiter().GetResult();

            // JObject.Parse throws if the text is not a JSON object, and that exception propagates
            // out of this method.
            JObject version = JObject.Parse(result);
            // The key lookup is case-sensitive, so a body without an exact "Version" property
            // gives an empty version object.
            if (version == null || !version.ContainsKey("Version"))
            {
                return new DatabaseVersionUpdate();
            }

            // For example, a body of {"Version":"2.1"} produces DatabaseVersionUpdate("2.1").
            return new DatabaseVersionUpdate((string)version["Version"]);
        }

        public virtual ConnectionBase GetXmlConnectionModel()
        {
            return new ApacheAtlasConnection();
        }

        /// <summary>
        /// Nothing needs preparing for this type, so it reports success and leaves elements, the
        /// button edit and the label untouched.
        /// </summary>
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler)
        {
            return true;
        }

        /// <summary>
        /// Only the exception message is shown; name and warehouse are not used.
        /// </summary>
        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
        {
            Tools.MessageBoxes.GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
                null, 1, owner);
        }

        /// <summary>
        /// Computed formulas and parameters (below) are never synchronized for this type, whatever
        /// the connection.
        /// </summary>
        public bool ShouldSynchronizeComputedFormula(object connection)
        {
            return false;
        }

        public bool ShouldSynchronizeParameters(object connection)
        {
            return false;
        }

        public bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            throw new NotSupportedException();
        }
    }
}
