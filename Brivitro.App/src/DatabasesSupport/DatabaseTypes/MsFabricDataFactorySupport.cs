/*
 * Adapts the inherited Fabric support to the Data Factory type by reporting that type, using Data
 * Factory icons and offering no host placeholder.
 */
using System.Drawing;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    class MsFabricDataFactorySupport : MsFabricSupport, IDatabaseSupport
    {
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType =>
            SharedDatabaseTypeEnum.DatabaseType.MsFabricDataFactory;

        /// <summary>
        /// Returns null in place of the placeholder inherited from the Fabric base.
        /// </summary>
        public override string HostPlaceholder => null;

        public override Image TypeImage => Resources.Resources.ms_fabric_data_factory_16;

        public override Image TypeUserImage => Resources.Resources.ms_fabric_data_factory_user_16;
    }
}
