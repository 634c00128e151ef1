using System;
using Brivitro.Import.SourcesSupports.ConnectionsSupports;
using Brivitro.Import.SourcesSupports.Factories;
using Xunit;
using SharedType = Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType;

namespace Brivitro.Import.Tests
{
    public class ConnectionsSupportFactoryTests
    {
        [Fact]
        public void EachSourceTypeGetsItsOwnConnectionsSupport()
        {
            Assert.IsType<PostgreSqlConnectionsSupport>(ConnectionsSupportFactory.GetConnectionsSupport(SharedType.PostgreSql));
            Assert.IsType<PostgreSqlConnectionsSupport>(ConnectionsSupportFactory.GetConnectionsSupport(SharedType.Redshift));
            Assert.IsType<MySqlConnectionsSupport>(ConnectionsSupportFactory.GetConnectionsSupport(SharedType.MySql));
            Assert.IsType<DatarbicksConnectionsSupport>(ConnectionsSupportFactory.GetConnectionsSupport(SharedType.Databricks_Unity));
        }

        [Fact]
        public void SourceTypeWithoutSupportIsRejected()
        {
            var exception = Assert.Throws<ArgumentException>(() => ConnectionsSupportFactory.GetConnectionsSupport((SharedType)(-1)));
            Assert.Contains("-1", exception.Message);
        }
    }
}
