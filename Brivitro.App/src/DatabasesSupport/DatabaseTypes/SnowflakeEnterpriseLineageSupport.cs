/*
 * Reuses the Snowflake support by inheritance and overrides only what differs for the
 * enterprise-lineage variant: the panel type, the database type, the command type, the XML
 * connection model and the synchronization model. Row counts, dependencies, comment export, DDL
 * generation, relations, unique constraints and schema filtering are all switched off here. Any
 * behaviour not overridden comes from SnowflakeSupport.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.SnowflakeEnterpriseLineage;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// IDatabaseSupport is listed again so that members declared here, such as
    /// GetFilterObjectTypes, take part in this class's interface mapping.
    /// </summary>
    internal class SnowflakeEnterpriseLineageSupport : SnowflakeSupport, IDatabaseSupport
    {

        public override PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.SnowflakeEnterpriseLineage;

        protected override Shared.Enums.SharedDatabaseTypeEnum.DatabaseType DatabaseType => Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SnowflakeEnterpriseLineage;

        public override bool CanImportRowCountAndStatistics => false;
        public override bool CanImportDependencies => false;

        public override bool CanExportExtendedPropertiesOrComments => false;

        public override bool CanGenerateDDLScript => false;

        public override bool IsImportingRelations => false;

        public override bool IsImportingUniqueConstraints => false;

        public override bool CanFilterBySchema => false;

        /// <summary>
        /// Offers only the access-history filter type. A new array is built on each call, so
        /// changing it does not affect later calls.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new[] { FilterObjectTypeEnum.FilterObjectType.SnowflakeEnterpriseLineageAccessHistory };

        /// <summary>
        /// Swaps in the lineage synchronization model in place of the one SnowflakeSupport builds.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters) => new SynchronizeSnowflakeEnterpriseLineage(synchronizeParameters);

        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands() => Brivitro.Data.Commands.Enums.DatabaseType.SnowflakeEnterpriseLineage;

        /// <summary>
        /// Like the SharePoint type, this returns its own type without looking at the connection or
        /// the version.
        /// </summary>
        public override Shared.Enums.SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null) => Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SnowflakeEnterpriseLineage;

        public override ConnectionBase GetXmlConnectionModel() => new SnowflakeEnterpriseLineageConnection();
    }
}
