using System.Drawing;
using Brivitro.App.Controls.ConnectionParameters;
using Brivitro.App.Controls.ConnectionParameters.Database;
using Brivitro.App.Controls.ConnectionParameters.SourceDatabase;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.ProductTour;
using Brivitro.App.ProductTour.DatabaseSettingsPage;
using Brivitro.App.Tools.DataSource;
using Brivitro.Model.Impls.SqlServer;
using Brivitro.Shared.Connections;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using IDatabaseConnectionParameters = Brivitro.App.Controls.ConnectionParameters.Database.IDatabaseConnectionParameters;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Everything else, connection settings included, comes from MsFabricSupport; only the type,
    /// host placeholder and icons differ here.
    /// </summary>
    class MsFabricDataFactorySupport : MsFabricSupport, IDatabaseSupport
    {
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType =>
            SharedDatabaseTypeEnum.DatabaseType.MsFabricDataFactory;

        /// <summary>
        /// Null so this type offers no host placeholder, unlike the inherited one.
        /// </summary>
        public override string HostPlaceholder => null;

        public override Image TypeImage => Resources.Resources.ms_fabric_data_factory_16;

        /// <summary>
        /// Icon for user-defined entries of this type.
        /// </summary>
        public override Image TypeUserImage => Resources.Resources.ms_fabric_data_factory_user_16;
    }
}
