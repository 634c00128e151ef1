/*
 * Describes an Analysis Services tabular source, where the connection object is an Analysis
 * Services Server rather than a database connection. Most capabilities are off and most operations
 * are stubs returning empty, null or true. The live work is confined to two readers.
 * GetVersionString feeds both GetDbmsVersion and GetVersion, and GetPerspectiveNames opens a
 * server of its own only when the caller passes none. No state is kept between calls, and
 * SsasMultidimensionalSupport derives from this class and reuses all of it.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Parsers.Domain;
using System.Linq;
using Brivitro.App.Data.SsasTabular;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Support for an Analysis Services tabular model: the model is read with the tabular object
    /// model, so it has no schemas, dependencies or triggers.
    /// </summary>
    internal class SsasTabularSupport : DatabaseSupportBase, IDatabaseSupport
    {
        /// <summary>
        /// Capability answers are constant and virtual; SsasMultidimensionalSupport inherits them
        /// unchanged.
        /// </summary>
        public virtual bool CanImportDependencies => false;
        public virtual bool CanExportExtendedPropertiesOrComments => false;
        public virtual bool CanFilterBySchema => false;
        public virtual bool CanGetDatabases => true;
        public virtual bool CanImportToCustomFields => false;
        public virtual bool CanImportRowCountAndStatistics => false;
        public virtual bool CanImportReportsUsage => false;
        public virtual bool HasExtendedPropertiesExport => false;
        public virtual bool HasSslSettings => false;
        public virtual bool IsSchemaType => false;
        public virtual bool ShouldForceFullReimport => false;
        public virtual bool SupportsReadingExternalDependencies => false;
        public virtual bool SupportsReadingDefinitionsFromSeparateQueries => false;
        public virtual bool CanGenerateDDLScript => false;
        public virtual bool IsImportingTriggers => false;
        public virtual bool IsImportingRelations => false;
        public virtual bool IsImportingUniqueConstraints => false;
        public virtual bool IsImportingLinkedSources => false;
        public virtual bool IsAssigningLinkedSourcesToObjects => false;
        public override bool CanCreateImportCommand => true;
        public virtual string ChooseObjectPageDescriptionText => "Choose which objects' comments to export to the database.";
        public virtual string ExportToDatabaseButtonDescription => "Export descriptions/custom fields to database (extended properties)";
        public virtual string EmptyScriptMessage => string.Empty;
        public virtual string HostPlaceholder => STANDARD_HOST_IP_PLACEHOLDER;
        public virtual PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.SsasTabular;
        public virtual Image TypeImage => Brivitro.Resources.Resources.ssas_tabular_16;
        public virtual Image TypeUserImage => Brivitro.Resources.Resources.ssas_tabular_user_16;
        public virtual LoadObjectTypeEnum TypeOfExportToDatabase => LoadObjectTypeEnum.ExtendedPropertiesObjects;
        public override bool ShowSchemasOnTree => false;
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.SsasTabular;

        public virtual SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            // The type is returned for any version; since DatabaseType is virtual, a subclass gets
            // its own type here without overriding this method.
            return DatabaseType;
        }

        public virtual void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            // Nothing is exported; the worker is only marked finished, and a null worker is
            // allowed.
            exportWorker?.SetResult();
        }

        public virtual List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            return new List<string>();
        }

        public virtual IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
            return Array.Empty<string>();
        }

        /// <summary>
        /// The same name is returned whether or not isLite is set.
        /// </summary>
        public virtual string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return FriendlyDisplayName;
        }

        public virtual string GetDbmsVersion(object connection)
        {
            // The server's raw version text, or null when the connection is not an Analysis
            // Services Server.
            return GetVersionString(connection);
        }

        public virtual DateTime? GetServerTime(object connection)
        {
            // No server time is read for this source.
            return null;
        }

        public virtual DatabaseVersionUpdate GetVersion(object connection)
        {
            string versionString = GetVersionString(connection);
            // Null or empty version text gives null rather than a DatabaseVersionUpdate.
            return string.IsNullOrEmpty(versionString) ? null : new DatabaseVersionUpdate(versionString);
        }

        public virtual Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.SsasTabular;
        }

        public virtual ConnectionBase GetXmlConnectionModel()
        {
            return new SsasTabularConnection();
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeSsasTabular(synchronizeParameters);
        }

        public virtual bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler)
        {
            return true;
        }

        public virtual bool ShouldSynchronizeComputedFormula(object connection)
        {
            return false;
        }

        public virtual bool ShouldSynchronizeParameters(object connection)
        {
            // Parameters are not synchronized here, unlike the SQL Server source.
            return false;
        }

        public virtual bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            return true;
        }

        /// <summary>
        /// The server version; the connection is an Analysis Services server.
        /// </summary>
        protected static string GetVersionString(object connection)
        {
            // The as-cast turns any other object, or null, into null, so callers get null instead
            // of an exception.
            return (connection as Microsoft.AnalysisServices.Server)?.Version;
        }

        /// <summary>
        /// The model itself (its whole content) and then its perspectives. An open server
        /// connection is used when given; otherwise one is opened for the call. Returns null
        /// after showing the error when the server cannot be read.
        /// </summary>
        public virtual List<string> GetPerspectiveNames(string connectionString, object connection, string databaseName, Form owner)
        {
            try
            {
                // A Server passed in is used as given; any other object, including null, leads to
                // a new server connected with the connection string.
                Microsoft.AnalysisServices.Server server = connection as Microsoft.AnalysisServices.Server;
                // Records whether the server belongs to this call, so only that one is disposed
                // later and a caller's server stays connected.
                bool ownServer = server == null;
                if (ownServer)
                {
                    server = new Microsoft.AnalysisServices.Server();
                    server.Connect(connectionString);
                }
                try
                {
                    List<string> names = new List<string>();
                    // FindByName gives null when no database has that name, and Model may also be
                    // null; either way the list stays empty rather than null.
                    Microsoft.AnalysisServices.Tabular.Model model = server.Databases.FindByName(databaseName)?.Model;
                    if (model != null)
                    {
                        // The model's own name comes first, so index 0 stands for the whole model;
                        // a model with perspectives P1 and P2 gives [model name, P1, P2].
                        names.Add(model.Name);
                        names.AddRange(model.Perspectives.Select(perspective => perspective.Name));
                    }
                    return names;
                }
                finally
                {
                    // Disposed in finally, so a server opened here is released even when reading
                    // the model throws.
                    if (ownServer)
                        server.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Errors go to ProcessException with the database name and owner; null then tells
                // the caller the list could not be read, unlike the empty list for a missing
                // database.
                ProcessException(ex, databaseName, null, owner);
                return null;
            }
        }

        public virtual List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            // No databases are listed: the result is always empty and the connection string is not
            // used.
            return new List<string>();
        }
    }
}
