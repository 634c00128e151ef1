/*
 * Describes the interface-tables reporting source to the rest of the application by specializing
 * InterfaceTablesSupport. It fixes the shared database type, panel type and command type to their
 * reporting variants, and turns off host placeholder, row count and statistics import, and schema
 * filtering. Version checks, synchronization and XML connection export get fixed
 * reporting-specific results instead of querying any connection.
 */
using System.Windows.Forms;
using Brivitro.App.Data;
using Brivitro.App.Data.InterfaceTables;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Data.Commands.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    class InterfaceTablesReportingSupport : InterfaceTablesSupport, IDatabaseSupport
    {       
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.InterfaceTablesReporting;
        public override string HostPlaceholder { get { return null; } }
        public override bool CanImportRowCountAndStatistics { get { return false; } }
        public override PanelTypeEnum.PanelType PanelType
        {
            get { return PanelTypeEnum.PanelType.InterfaceTablesReporting; }
        }
        public override bool CanFilterBySchema { get { return false; } }

        public InterfaceTablesReportingSupport()
        {

        }
        
        /// <summary>
        /// Ignores connection, version and owner and returns InterfaceTablesReporting in every
        /// case, so this check never yields null for this source.
        /// </summary>
        public override SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return SharedDatabaseTypeEnum.DatabaseType.InterfaceTablesReporting;
        }

        public override string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return FriendlyDisplayName;
        }

        /// <summary>
        /// Synchronization for this source goes through SynchronizeInterfaceTablesReporting, built
        /// from the parameters the base class passes in.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeInterfaceTablesReporting(synchronizeParameters);
        }

        public override DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.InterfaceTablesReporting;
        }

        public override ConnectionBase GetXmlConnectionModel()
        {
            return new InterfaceTablesReportingConnection();
        }
    }
}
