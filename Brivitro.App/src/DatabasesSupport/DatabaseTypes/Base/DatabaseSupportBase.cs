using System;
using System.Windows.Forms;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes.Base
{
    /// <summary>
    /// What every source support shares: its type, names derived from it, and making the
    /// synchronization model that the derived support chooses.
    /// </summary>
    public abstract class DatabaseSupportBase
    {
        /// <summary>
        /// Host placeholder of sources reached by server name or IP address.
        /// </summary>
        protected const string STANDARD_HOST_IP_PLACEHOLDER = "localhost";

        /// <summary>
        /// The kind of source this support serves.
        /// </summary>
        protected abstract SharedDatabaseTypeEnum.DatabaseType DatabaseType { get; }

        /// <summary>
        /// The source type as stored in the repository.
        /// </summary>
        public string TypeValue => SharedDatabaseTypeEnum.TypeToString(DatabaseType);

        /// <summary>
        /// The source type's name as shown to the user.
        /// </summary>
        public string FriendlyDisplayName => SharedDatabaseTypeEnum.TypeToStringForDisplay(DatabaseType);

        /// <summary>
        /// Whether the navigation tree groups this source's objects by schema.
        /// </summary>
        public virtual bool ShowSchemasOnTree => true;

        /// <summary>
        /// The SQL dialect the source's scripts are parsed in; null when the source has none.
        /// </summary>
        public virtual SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Whether an import command file can be saved for this source.
        /// </summary>
        public virtual bool CanCreateImportCommand => false;

        /// <summary>
        /// Whether the import can write values into custom fields.
        /// </summary>
        public virtual bool HasImportUsingCustomFields => false;

        /// <summary>
        /// Whether column data of this source can be profiled, as the shared support of the type
        /// tells.
        /// </summary>
        public virtual bool HasEnabledProfiling => DatabaseSupportFactoryShared.GetDatabaseSupport(DatabaseType, false).HasEnabledProfiling;

        /// <summary>
        /// Whether the source's objects are read below parent objects (e.g. workspaces or
        /// projects) that are imported first.
        /// </summary>
        public virtual bool HasParentObjects => false;

        /// <summary>
        /// Data quality rules run through the same source commands as data profiling, so a source
        /// profiling runs on supports them.
        /// </summary>
        public virtual bool SupportsDataQuality => HasEnabledProfiling;

        /// <summary>
        /// The range of source versions this support accepts, from the connector version list.
        /// </summary>
        protected ConnectorVersionInfo VersionInfo => ConnectorsVersion.ConnectorsVersionInfo[DatabaseType];

        /// <summary>
        /// The supported versions as shown to the user; by default the range from VersionInfo.
        /// </summary>
        protected virtual string GetSupportedVersionsText()
        {
            return VersionInfo.ToString();
        }

        /// <summary>
        /// The message shown for a source version outside the supported range. When
        /// isNotApplicable is set the import may still go on, so the text asks whether to continue.
        /// </summary>
        protected string GetNotSupportedText(bool isNotApplicable)
        {
            string text = $"This version of {FriendlyDisplayName} is not supported. Brivitro supports {GetSupportedVersionsText()}.";
            return isNotApplicable ? text + Environment.NewLine + Environment.NewLine + "Do you want to continue anyway?" : text;
        }

        /// <summary>
        /// Makes the synchronization model of this source for one import.
        /// </summary>
        public SynchronizeDatabaseQuery GetSynchronizeModel(SynchronizeParameters synchronizeParameters)
        {
            return GetSynchronizeModelFromSupport(synchronizeParameters);
        }

        protected abstract SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters);

        /// <summary>
        /// Shows a failed connection or read in a message box; supports with their own messages
        /// declare their own ProcessException.
        /// </summary>
        public virtual void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
        {
            GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);
        }
    }
}
