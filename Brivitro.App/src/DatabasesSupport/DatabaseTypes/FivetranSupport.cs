/*
 * Describes Fivetran as a source type for the application. Most members are constant capability
 * flags or fixed answers, and a few throw NotSupportedException when read or called. GetGroups and
 * ValidateDatabase are the members that call the Fivetran API. Each of them opens a connection
 * through FivetranConnectionsSupport.TestConnection, checks that it is a FivetranApiCaller, blocks
 * on one asynchronous request and disposes the connection on every exit path. GetDatabases builds
 * the database list from the group ids that GetGroups returns, and synchronization is handed to
 * SynchronizeFivetran.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.Fivetran;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Fivetran.ApiManager;
using Brivitro.Fivetran.Models;
using Brivitro.Import;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.ConnectionsSupports;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Shared import and synchronization code reads these properties to decide which features apply
    /// to a Fivetran source. Members that throw NotSupportedException must not be read or called
    /// for this type.
    /// </summary>
    internal class FivetranSupport : DatabaseSupportBase, IDatabaseSupport, IDatabaseSupportShared
    {
        public bool CanExportExtendedPropertiesOrComments => false;
        public bool CanFilterBySchema => true;
        public bool CanGetDatabases => true;
        public bool CanImportToCustomFields => false;
        /// <summary>
        /// Reading this property or ExportToDatabaseButtonDescription throws, because exporting to
        /// the database has no meaning for Fivetran.
        /// </summary>
        public string ChooseObjectPageDescriptionText => throw new NotSupportedException();
        public string ExportToDatabaseButtonDescription => throw new NotSupportedException();
        public string EmptyScriptMessage => string.Empty;
        public bool HasExtendedPropertiesExport => false;
        public bool CanImportDependencies => false;
        public bool HasSslSettings => false;
        public bool IsSchemaType => true;
        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.Fivetran;
        public bool ShouldForceFullReimport => false;
        public bool SupportsReadingExternalDependencies => false;
        public bool SupportsReadingDefinitionsFromSeparateQueries => false;

        public Image TypeImage => Resources.Resources.fivetran_16;
        public Image TypeUserImage => Resources.Resources.fivetran_16_user;

        public LoadObjectTypeEnum TypeOfExportToDatabase => throw new NotSupportedException();
        public bool CanGenerateDDLScript => false;
        public string HostPlaceholder => null;
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.Fivetran;
        public bool IsImportingTriggers => false;
        public bool IsImportingRelations => false;
        public bool IsImportingUniqueConstraints => false;
        /// <summary>
        /// Linked sources are both imported and assigned to objects here, while triggers, relations
        /// and unique constraints are not imported.
        /// </summary>
        public bool IsImportingLinkedSources => true;
        public bool IsAssigningLinkedSourcesToObjects => true;
        public bool CanImportRowCountAndStatistics => false;
        public bool CanImportReportsUsage => false;

        /// <summary>
        /// Ignores the connection and version arguments and always reports Fivetran, so no version
        /// check can reject a connection.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return SharedDatabaseTypeEnum.DatabaseType.Fivetran;
        }

        public void ExportExtendedPropertiesOrComments(Brivitro.App.Tools.Export.BackgroundProcessingWorker exportWorker,
            string connectionString, int currentDatabaseId,
            ChooseCustomFieldsUserControl chooseCustomFieldsUserControl,
            ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Each Fivetran group id is listed as one database. The splash screen, name, warehouse and
        /// exception handler arguments are ignored, and any exception from GetGroups reaches the
        /// caller.
        /// </summary>
        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name,
            string warehouse, IImportExceptionHandler exceptionHandler)
        {
            return GetGroups(connectionString).Select(group => group.Id).ToList();
        }

        /// <summary>
        /// The connection string is wrapped in a builder delegate because TryConnectionParameters
        /// takes a function instead of a plain string.
        /// </summary>
        public List<Groups> GetGroups(string connectionString)
        {
            var connectionResult = FivetranConnectionsSupport.TestConnection(new TryConnectionParameters()
            {
                ConnectionStringBuilder = () => connectionString
            });
            // A failed test may still return a connection object, so it is disposed before the
            // stored exception is thrown.
            if (connectionResult.Exception != null)
            {
                FivetranConnectionsSupport.DisposeConnection(connectionResult.Connection);
                throw connectionResult.Exception;
            }
            // A result of any other type is disposed and rejected, because only FivetranApiCaller
            // exposes GetGroups.
            if (!(connectionResult.Connection is FivetranApiCaller connection))
            {
                FivetranConnectionsSupport.DisposeConnection(connectionResult.Connection);
                throw new InvalidOperationException("Invalid connection object.");
            }

            try
            {
                // GetAwaiter().GetResult() blocks the calling thread. It surfaces the original
                // exception rather than an AggregateException, and the finally block disposes the
                // connection only after the result is available or the call fails.
                return connection.GetGroups().GetAwaiter().GetResult();
            }
            finally
            {
                FivetranConnectionsSupport.DisposeConnection(connectionResult.Connection);
            }
        }

        /// <summary>
        /// Returns the same fixed literal whatever connection is passed.
        /// </summary>
        public string GetDbmsVersion(object connection)
        {
            return "VERSION";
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
        /// Takes the time from the local machine's UTC clock. No request is sent to Fivetran.
        /// </summary>
        public DateTime? GetServerTime(object connection)
        {
            return DateTime.UtcNow;
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeFivetran(synchronizeParameters);
        }

        public DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.Fivetran;
        }

        /// <summary>
        /// Build, Update and Version are all set to zero, and the connection is not consulted.
        /// </summary>
        public DatabaseVersionUpdate GetVersion(object connection)
        {
            return new DatabaseVersionUpdate()
            {
                Build = 0,
                Update = 0,
                Version = 0
            };
        }

        public ConnectionBase GetXmlConnectionModel()
        {
            return new FivetranConnection();
        }

        /// <summary>
        /// Leaves elements unchanged and reports success without touching the controls.
        /// </summary>
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements,
            ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl,
            IExceptionHandler exceptionHandler)
        {
            return true;
        }

        /// <summary>
        /// Does nothing, so exceptions passed here are neither shown nor rethrown.
        /// </summary>
        public void ProcessException(Exception ex, string name, string warehouse,
            Form owner = null)
        {
        }

        public bool ShouldSynchronizeComputedFormula(object connection)
        {
            return false;
        }

        /// <summary>
        /// Only ETL programs can be used as a filter object type for this source.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new[] { FilterObjectTypeEnum.FilterObjectType.ETLProgram };

        public bool ShouldSynchronizeParameters(object connection)
        {
            return false;
        }

        /// <summary>
        /// Reports failure through the message parameter and a false result rather than by
        /// throwing. The name counts as valid if a destination-details request for it completes;
        /// the returned details are discarded.
        /// </summary>
        public bool ValidateDatabase(string connectionString, string name,
            ref string message)
        {
            var connectionResult = FivetranConnectionsSupport.TestConnection(new TryConnectionParameters()
            {
                ConnectionStringBuilder = () => connectionString
            });
            // On failure the message comes from the connection result's Message, not from the
            // exception text.
            if (connectionResult.Exception != null)
            {
                FivetranConnectionsSupport.DisposeConnection(connectionResult.Connection);
                message = connectionResult.Message;
                return false;
            }

            try
            {
                // This check runs inside the try block, so the finally block still disposes a
                // connection of the wrong type.
                if (!(connectionResult.Connection is FivetranApiCaller connection))
                {
                    message = "Invalid connection object.";
                    return false;
                }

                connection.GetDestinationDetails(name).GetAwaiter().GetResult();
                return true;
            }
            catch (Exception e)
            {
                message = e.Message;
                return false;
            }
            finally
            {
                FivetranConnectionsSupport.DisposeConnection(connectionResult.Connection);
            }
        }
    }
}
