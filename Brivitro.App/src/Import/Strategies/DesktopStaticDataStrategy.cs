/*
 * Desktop static data strategy that keeps the default behaviour but reads the application name and
 * connection string from StaticData on every access.
 */
using Brivitro.Repository.EntityFrameworkModel;
using Brivitro.Shared.Enums;
using System.Reflection.Metadata;
using Brivitro.Import.Strategies;

namespace Brivitro.App.Import.Strategies
{
    public class DesktopStaticDataStrategy : Brivitro.Import.Strategies.DefaultStaticDataStrategy, IStaticDataStrategy
    {
        public override string ApplicationName => StaticData.ApplicationName;

        public override string BrivitroConnectionString => StaticData.BrivitroConnectionDetails.BrivitroConnectionString;
    }
}
