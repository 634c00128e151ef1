/*
 * Supplies the reporting variant of manual database support by overriding base members: no host
 * placeholder, reporting icons, and a version check that answers Reporting without touching the
 * connection.
 */
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Documentation;
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;
using A = Brivitro.Resources.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    class ManualReportingSupport : ManualDatabaseSupport, IDatabaseSupport
    {
        public ManualReportingSupport() : base() { }

        public override string HostPlaceholder => null;
        public override Image TypeImage => A.reporting_16;
        public override Image TypeUserImage => A.reporting_user_16;
        #region Check version
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.Reporting;

        /// <summary>
        /// Ignores connection, version and owner, so every call returns Reporting and never null.
        /// </summary>
        public override SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return SharedDatabaseTypeEnum.DatabaseType.Reporting;
        }

        /// <summary>
        /// The isLite flag has no effect; both cases return FriendlyDisplayName.
        /// </summary>
        public override string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return FriendlyDisplayName;
        }
        #endregion

    }
}
