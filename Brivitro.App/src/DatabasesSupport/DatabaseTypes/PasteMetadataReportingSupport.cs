/*
 * Plugs the paste-metadata reporting source into the app on top of the interface-tables reporting
 * base. Fixed overrides supply its shared type, command type, panel and icons, and the class turns
 * off dependency import and asks for a full reimport. CheckVersion reports the fixed type without
 * using the connection, and synchronization goes through a SynchronizePasteMetadataReporting query
 * built per call.
 */
using System.Drawing;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.PasteMetadataReporting;
using Brivitro.Import.Models;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    class PasteMetadataReportingSupport : InterfaceTablesReportingSupport
    {
        /// <summary>
        /// Always false, so dependencies are not offered for import from this type.
        /// </summary>
        public override bool CanImportDependencies => false;
        /// <summary>
        /// Always true, whatever the source's state.
        /// </summary>
        public override bool ShouldForceFullReimport => true;
        /// <summary>
        /// Null, so no host placeholder text is given.
        /// </summary>
        public override string HostPlaceholder => null;

        public override Image TypeImage => Brivitro.Resources.Resources.server_interface_16;
        public override Image TypeUserImage => Brivitro.Resources.Resources.server_interface_user_16;

        protected override Shared.Enums.SharedDatabaseTypeEnum.DatabaseType DatabaseType =>
            Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.PasteMetadataReporting;

        public override PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.PasteMetadataReporting;

        /// <summary>
        /// The connection, version and owner arguments are not read, so the check cannot fail and
        /// never returns null.
        /// </summary>
        public override Shared.Enums.SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection,
            DatabaseVersionUpdate version, Form owner = null)
        {
            return Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.PasteMetadataReporting;
        }

        /// <summary>
        /// A new query is created on each call from the given parameters.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(
            SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizePasteMetadataReporting(synchronizeParameters);
        }

        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.PasteMetadataReporting;
        }
    }
}
