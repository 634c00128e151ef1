/*
 * Specializes the general Fabric support for real-time analytics by changing only the reported
 * type and the two icons. The host placeholder stays null, and every other member comes from
 * MsFabricSupport.
 */
using Brivitro.App.Data.AzureSQLDataWarehouse;
using Brivitro.Data.Commands.Enums;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.Import.Models;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.App.Data;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes {
    class MsFabricRealTimeAnalyticsSupport : MsFabricSupport {
        /// <summary>
        /// The inherited CheckVersion returns this property, so version checks on this class report
        /// the real-time analytics type.
        /// </summary>
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.MsFabricRealTimeAnalytics;
        public override string HostPlaceholder => null;
        public override Image TypeImage => Resources.Resources.ms_fabric_real_time_analytics_16;
        public override Image TypeUserImage => Resources.Resources.ms_fabric_real_time_analytics_user_16;
    }
}
