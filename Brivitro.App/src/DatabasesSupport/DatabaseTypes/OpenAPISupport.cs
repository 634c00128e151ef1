/*
 * Describes the OpenAPI source type to the app's database-support layer, with almost every
 * capability flag set to false so that schema filtering, database listing, custom fields,
 * statistics, dependencies and DDL generation are all off. Reading
 * ChooseObjectPageDescriptionText, ExportToDatabaseButtonDescription or TypeOfExportToDatabase
 * throws NotSupportedException, as do calls to ExportExtendedPropertiesOrComments and
 * GetXmlConnectionModel. The connection argument is treated as an optional string: GetDbmsVersion
 * echoes it back and GetVersion parses it as "major.minor". Synchronization goes through the base
 * class, which obtains a SynchronizeOpenAPI from GetSynchronizeModelFromSupport.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.OpenAPI;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    class OpenAPISupport : DatabaseSupportBase, IDatabaseSupport
    {
        public bool CanExportExtendedPropertiesOrComments => false;
        public bool CanFilterBySchema => false;
        public bool CanGetDatabases => false;
        public bool CanImportToCustomFields => false;
        public bool CanImportRowCountAndStatistics => false;
        public bool CanImportReportsUsage => false;
        /// <summary>
        /// Reading this property throws NotSupportedException instead of returning text, so it must
        /// not be read for this type.
        /// </summary>
        public string ChooseObjectPageDescriptionText => throw new NotSupportedException();
        public string ExportToDatabaseButtonDescription => throw new NotSupportedException();
        /// <summary>
        /// Empty string rather than null, so a caller that shows it gets no text and no null.
        /// </summary>
        public string EmptyScriptMessage => string.Empty;
        public bool HasExtendedPropertiesExport => false;
        public bool CanImportDependencies => false;
        public bool HasSslSettings => false;
        public bool IsSchemaType => false;
        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.OpenAPI;
        public bool ShouldForceFullReimport => false;
        public bool SupportsReadingExternalDependencies => false;
        public bool SupportsReadingDefinitionsFromSeparateQueries => false;
        public Image TypeImage => Resources.Resources.openapi_16;
        public Image TypeUserImage => Resources.Resources.openapi_16_user;
        public LoadObjectTypeEnum TypeOfExportToDatabase => throw new NotSupportedException();
        public bool CanGenerateDDLScript => false;
        public bool IsImportingTriggers => false;
        public bool IsImportingRelations => false;
        public bool IsImportingUniqueConstraints => false;
        public bool IsImportingLinkedSources => false;
        public bool IsAssigningLinkedSourcesToObjects => false;
        /// <summary>
        /// Null, not an empty string, so there is no host placeholder value at all.
        /// </summary>
        public string HostPlaceholder => null;

        /// <summary>
        /// The shared type value this class reports to DatabaseSupportBase.
        /// </summary>
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.OpenAPI;

        /// <summary>
        /// Performs no check: the connection and version are ignored and the result is always
        /// OpenAPI, never null, so no version is ever rejected.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return SharedDatabaseTypeEnum.DatabaseType.OpenAPI;
        }
        /// <summary>
        /// Always throws, in line with CanExportExtendedPropertiesOrComments being false.
        /// </summary>
        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Returns a new empty list instead of throwing, in line with CanGetDatabases being false.
        /// </summary>
        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            return new List<string>();
        }
        /// <summary>
        /// A string connection is returned unchanged as the version, so "3.1" yields "3.1". Any
        /// other object, including null, yields the literal "VERSION".
        /// </summary>
        public string GetDbmsVersion(object connection)
        {
            if (!(connection is string connectionString))
                return "VERSION";

            return connectionString;
        }
        /// <summary>
        /// There are no extended properties for this type, so the result is a new empty list
        /// whatever the arguments.
        /// </summary>
        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            return new List<string>();
        }
        /// <summary>
        /// Yields no script lines, so enumerating the result is safe and does nothing.
        /// </summary>
        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
            return Enumerable.Empty<string>();
        }
        /// <summary>
        /// The isLite flag is ignored; the base class's FriendlyDisplayName is returned either way.
        /// </summary>
        public string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return FriendlyDisplayName;
        }
        /// <summary>
        /// Nothing is queried; the result is the local machine's current time in UTC.
        /// </summary>
        public DateTime? GetServerTime(object connection)
        {
            return DateTime.UtcNow;
        }
        /// <summary>
        /// Factory the base class uses to build the synchronization model for this source.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeOpenAPI(synchronizeParameters);
        }
        /// <summary>
        /// Maps to the commands layer's own DatabaseType enum, which is separate from
        /// SharedDatabaseTypeEnum.
        /// </summary>
        public Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.OpenAPI;
        }
        /// <summary>
        /// A connection that is not a string, including null, gives version 1.1 with Build left
        /// unset.
        /// </summary>
        public DatabaseVersionUpdate GetVersion(object connection)
        {
            if (!(connection is string connectionString))
                return new DatabaseVersionUpdate
                {
                    Version = 1,
                    Update = 1
                };

            // Example: "3.0" splits into ["3","0"] and gives Version 3, Update 0, while "3.0.1" or
            // "abc" does not match and falls through to the default.
            string[] strVersions = connectionString.Split('.');
            // Both parts must parse as integers, and there must be exactly two; otherwise the
            // fallback below is used.
            if (strVersions.Length == 2
                && int.TryParse(strVersions[0], out int version)
                && int.TryParse(strVersions[1], out int update))
            {
                return new DatabaseVersionUpdate
                {
                    Version = version,
                    Update = update,
                };
            }

            // This fallback also sets Build to 1, unlike the non-string case above.
            return new DatabaseVersionUpdate
            {
                Version = 1,
                Update = 1,
                Build = 1,
            };
        }
        /// <summary>
        /// Throws NotSupportedException, so this type has no XML connection model.
        /// </summary>
        public ConnectionBase GetXmlConnectionModel()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Leaves the elements and both controls untouched and returns true.
        /// </summary>
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, Brivitro.Import.Interfaces.Exceptions.IExceptionHandler exceptionHandler)
        {
            return true;
        }
        /// <summary>
        /// Empty body: the exception is neither shown nor rethrown.
        /// </summary>
        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
        {
            
        }
        /// <summary>
        /// Computed formulas are never synchronized for this type.
        /// </summary>
        public bool ShouldSynchronizeComputedFormula(object connection)
        {
            return false;
        }
        /// <summary>
        /// Parameters are never synchronized for this type.
        /// </summary>
        public bool ShouldSynchronizeParameters(object connection)
        {
            return false;
        }
        /// <summary>
        /// Accepts every connection string and name, and leaves message unchanged.
        /// </summary>
        public bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            return true;
        }
    }
}
