/*
 * Reuses the Power BI reports and datasets support for the Microsoft Fabric Power BI type. It
 * overrides only the type value, the null host placeholder and the version check.
 */
using System.Windows.Forms;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes {
    class MsFabricPowerBiSupport : PowerBiReportsAndDatasetsSupport, IPowerBiSupport {
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.MsFabricPowerBi;
        public override string HostPlaceholder => null;

        /// <summary>
        /// Returns the Fabric Power BI type without touching the connection, so no version is read.
        /// </summary>
        public override SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null) {
            return SharedDatabaseTypeEnum.DatabaseType.MsFabricPowerBi;
        }
    }
}
