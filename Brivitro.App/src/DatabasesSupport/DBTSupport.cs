/*
 * Inherits DBTCoreSupport behaviour and overrides only the reported database type, so this
 * connector identifies itself as DBT.
 */
using Brivitro.App.DatabasesSupport.DatabaseTypes;
using Brivitro.Shared.Enums;
using System.Windows.Forms;

namespace Brivitro.App.DatabasesSupport
{
    internal class DBTSupport : DBTCoreSupport
    {
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.DBT;
    }
}
