/*
 * Adapts the inherited SSAS tabular support to Azure Analysis Services. It overrides the type
 * identifiers, icons, sample host, import display name and XML connection model, and swaps in an
 * Azure-specific synchronizer. Everything not overridden here comes from SsasTabularSupport.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.AzureAsTabular;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using System.Drawing;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    class AzureAsTabularSupport : SsasTabularSupport
    {
        /// <summary>
        /// Identity in the shared enum; CheckVersion below returns this same value.
        /// </summary>
        protected override Shared.Enums.SharedDatabaseTypeEnum.DatabaseType DatabaseType => Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AzureAsTabular;
        public override string HostPlaceholder => "asazure://aspaaseastus2/server";
        public override Image TypeImage => Brivitro.Resources.Resources.tabular_16;
        public override Image TypeUserImage => Brivitro.Resources.Resources.tabular_user_16;
        /// <summary>
        /// Always reports AzureAsTabular; the connection, version and owner are never inspected, so
        /// no server query runs here.
        /// </summary>
        public override Shared.Enums.SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, System.Windows.Forms.Form owner = null) => Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.AzureAsTabular;
        /// <summary>
        /// The command layer uses its own enum, separate from the shared one, so the type is mapped
        /// a second time here.
        /// </summary>
        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands() => Brivitro.Data.Commands.Enums.DatabaseType.AzureAsTabular;
        /// <summary>
        /// The isLite flag is ignored, so the same name comes back either way.
        /// </summary>
        public override string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return "Azure Analysis Services Tabular";
        }
        /// <summary>
        /// Replaces the inherited SSAS tabular synchronizer with the Azure-specific query.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeAzureAsTabular(synchronizeParameters);
        }
        /// <summary>
        /// A new connection model instance is created on each call.
        /// </summary>
        public override ConnectionBase GetXmlConnectionModel() => new AzureAsTabularConnection();
    }
}
