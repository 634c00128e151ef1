using System.Drawing;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.Redshift;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Support for Amazon Redshift: reached over the PostgreSQL protocol like PostgreSQL, and read
    /// by the Redshift reader.
    /// </summary>
    internal class RedshiftSupport : PostgreSqlSupport
    {
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.Redshift;
        public override PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.Redshift;
        public override string HostPlaceholder => "cluster.region.redshift.amazonaws.com";
        public override Image TypeImage => Brivitro.Resources.Resources.redshift;
        public override Image TypeUserImage => Brivitro.Resources.Resources.redshift_user_16;
        public override SqlLanguage? SqlDialect => SqlLanguage.Redshift;
        // A commands file's Redshift connection reads back as PostgreSQL, so no import file is offered for it.
        public override bool CanCreateImportCommand => false;

        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.Redshift;
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeRedshift(synchronizeParameters);
        }
    }
}
