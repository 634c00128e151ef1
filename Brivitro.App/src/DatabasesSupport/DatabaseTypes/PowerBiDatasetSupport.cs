/*
 * Describes the Power BI dataset source by reusing the whole SSAS Tabular support and overriding
 * only what differs. It changes the UI panel, the icons, the example host text, the database type
 * and the XML connection model. Synchronization builds a SynchronizePowerBiDataset instead of the
 * tabular one, and schema filtering is turned off.
 */
using System.Windows.Forms;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.PowerBiDataset;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    internal class PowerBiDatasetSupport : SsasTabularSupport, IPerspectiveDatabase
    {
        public override PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.PowerBiDataset;

        public override string HostPlaceholder => "powerbi://api.powerbi.com/v1.0/myorg/Sales";

        public override System.Drawing.Image TypeImage => Resources.Resources.power_bi_dataset_16;

        public override System.Drawing.Image TypeUserImage => Resources.Resources.power_bi_dataset_user_16;

        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType
            => SharedDatabaseTypeEnum.DatabaseType.PowerBiDataset;

        /// <summary>
        /// Returns the fixed dataset type without using the connection or the version argument, so
        /// no server query is made and the version is never checked.
        /// </summary>
        public override SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
            => SharedDatabaseTypeEnum.DatabaseType.PowerBiDataset;

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters) => new SynchronizePowerBiDataset(synchronizeParameters);

        public override ConnectionBase GetXmlConnectionModel() => new PowerBiDatasetConnection();

        /// <summary>
        /// The lite and full import modes get the same display name, because isLite is ignored.
        /// </summary>
        public override string GetFriendlyDisplayNameForImport(bool isLite) => FriendlyDisplayName;

        public override bool CanFilterBySchema => false;
    }
}
