/*
 * Plugs the paste-metadata source into the app on top of the interface-tables base. Fixed
 * overrides supply its shared type, command type, panel and icons. All other behaviour, dependency
 * import and reimport settings included, comes from the base class. CheckVersion reports the fixed
 * type without looking at the connection, and synchronization goes through a
 * SynchronizePasteMetadata query.
 */
using System.Drawing;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.PasteMetadata;
using Brivitro.Import.Models;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    class PasteMetadataSupport : InterfaceTablesSupport
    {
        /// <summary>
        /// Null, so no host placeholder text is given.
        /// </summary>
        public override string HostPlaceholder => null;

        public override Image TypeImage => Brivitro.Resources.Resources.server_interface_16;
        public override Image TypeUserImage => Brivitro.Resources.Resources.server_interface_user_16;

        protected override Shared.Enums.SharedDatabaseTypeEnum.DatabaseType DatabaseType =>
            Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.PasteMetadata;

        public override PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.PasteMetadata;

        /// <summary>
        /// The arguments are not read, so it never returns null.
        /// </summary>
        public override Shared.Enums.SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection,
            DatabaseVersionUpdate version, Form owner = null)
        {
            return Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.PasteMetadata;
        }

        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.PasteMetadata;
        }

        /// <summary>
        /// A new query is created on each call.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizePasteMetadata(synchronizeParameters);
        }
    }
}
