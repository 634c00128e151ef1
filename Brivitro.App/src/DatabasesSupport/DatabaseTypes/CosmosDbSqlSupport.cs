/*
 * Supports Azure Cosmos DB accounts through the SQL API. The one member that contacts the service
 * is GetDatabases, which pages through the account's databases with the Cosmos client and returns
 * their ids. Version, server time and extended properties are never read: the DBMS version is the
 * constant "1", GetVersion is null, and CheckVersion just reports the type. Most capability flags
 * are off; CanGetDatabases is on to match GetDatabases.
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
using Microsoft.Azure.Cosmos;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Support for Azure Cosmos DB through its SQL (NoSQL) API: databases of the account are listed
    /// by the Cosmos client; containers are read without schemas.
    /// </summary>
    internal class CosmosDbSqlSupport : DatabaseSupportBase, IDatabaseSupport
    {
        public virtual bool CanImportDependencies => false;
        public virtual bool CanExportExtendedPropertiesOrComments => false;
        public virtual bool CanFilterBySchema => false;
        /// <summary>
        /// On because GetDatabases below lists the account's databases; the other flags stay off.
        /// </summary>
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
        /// <summary>
        /// An endpoint-style example rather than the shared host/IP placeholder the Cassandra
        /// support uses.
        /// </summary>
        public virtual string HostPlaceholder => "https://account.documents.azure.com:443/";
        public virtual PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.CosmosDBSqlAPI;
        public virtual Image TypeImage => Brivitro.Resources.Resources.cosmos_db_16;
        public virtual Image TypeUserImage => Brivitro.Resources.Resources.cosmos_db_user_16;
        public virtual LoadObjectTypeEnum TypeOfExportToDatabase => LoadObjectTypeEnum.ExtendedPropertiesObjects;
        public override bool ShowSchemasOnTree => false;
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.CosmosDbSql;

        public virtual SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            // Ignores version and owner, so every account passes the check and the shared type
            // comes back unchanged.
            return DatabaseType;
        }

        public virtual void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            // Marks a given worker finished without exporting anything; with a null worker the
            // call does nothing.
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
            // A fixed "1" whatever the connection, since no query is made here.
            return "1";
        }

        public virtual DateTime? GetServerTime(object connection)
        {
            return null;
        }

        public virtual DatabaseVersionUpdate GetVersion(object connection)
        {
            // Always null, because no version is read from the account.
            return null;
        }

        public virtual Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            // The command-level member is spelled CosmosDBSql, which differs in case from the
            // shared type CosmosDbSql returned by DatabaseType.
            return Brivitro.Data.Commands.Enums.DatabaseType.CosmosDBSql;
        }

        public virtual ConnectionBase GetXmlConnectionModel()
        {
            // Returns a new Cosmos SQL connection model on every call.
            return new CosmosDbSqlConnection();
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            throw new NotSupportedException($"No reader for {FriendlyDisplayName} is part of this build.");
        }

        public virtual bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler)
        {
            // Reports success without changing elements.
            return true;
        }

        public virtual bool ShouldSynchronizeComputedFormula(object connection)
        {
            return false;
        }

        public virtual bool ShouldSynchronizeParameters(object connection)
        {
            return false;
        }

        public virtual bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            // Accepts any database name and leaves message unchanged.
            return true;
        }

        /// <summary>
        /// Lists the databases of the account. Returns null on failure, after hiding the wait form
        /// and showing the error.
        /// </summary>
        public virtual List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            // Every failure inside the try, whether building the client or reading a page, ends in
            // the catch below.
            try
            {
                List<string> databases = new List<string>();
                // The client comes from CommandsWithTimeout.CosmosDB using the connection string.
                // The client and the iterator are both disposed when the loop ends or throws.
                using (CosmosClient client = CommandsWithTimeout.CosmosDB(connectionString))
                using (FeedIterator<DatabaseProperties> iterator = client.GetDatabaseQueryIterator<DatabaseProperties>())
                {
                    // The iterator returns databases page by page, and HasMoreResults stays true
                    // until the last page has been read, so the loop collects them all. Example:
                    // three databases in pages of two take two ReadNextAsync calls, and the list
                    // ends with three ids.
                    while (iterator.HasMoreResults)
                    {
                        // GetAwaiter().GetResult() blocks the calling thread for each page. A
                        // failure surfaces as the original exception, not an AggregateException,
                        // and reaches the catch.
                        foreach (DatabaseProperties database in iterator.ReadNextAsync().GetAwaiter().GetResult())
                            databases.Add(database.Id);
                    }
                }
                // An empty list means the account was reached but holds no databases, which is
                // distinct from failure.
                return databases;
            }
            catch (Exception ex)
            {
                // Guarded so that nothing is closed when no manager is given or its form is not
                // showing.
                if (splashScreenManager != null && splashScreenManager.IsSplashFormVisible)
                    splashScreenManager.CloseWaitForm();
                // With a null handler the error is not shown, and the caller learns of the failure
                // only from the null result.
                exceptionHandler?.ShowMessageBox(ex.Message, "Error", Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok, Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Error);
            }
            // Reached only through the catch. Null, unlike an empty list, tells the caller that
            // the listing failed.
            return null;
        }

        public virtual void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
        {
            // Shows the exception text in a modal error box over owner; name and warehouse are not
            // used.
            GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, owner);
        }
    }
}
