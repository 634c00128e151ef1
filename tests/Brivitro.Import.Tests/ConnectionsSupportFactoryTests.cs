/*
 * xUnit tests for ConnectionsSupportFactory and the connection supports it returns. Source types
 * map to support classes, with Redshift served by the PostgreSQL support, and an undefined type is
 * rejected with an ArgumentException. The other tests drive single supports: a dbt Core manifest
 * in a missing folder, a Neo4j password holding connection string separators, and closing Oracle
 * connections, where only the wallet connection removes the unpacked wallet folder.
 */
using System;
using System.Data.Common;
using System.IO;
using System.IO.Compression;
using Brivitro.Import.Helpers.Oracle;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.ConnectionsSupports;
using Brivitro.Import.SourcesSupports.Factories;
using Oracle.ManagedDataAccess.Client;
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
            // Redshift gets the PostgreSQL support class.
            Assert.IsType<PostgreSqlConnectionsSupport>(ConnectionsSupportFactory.GetConnectionsSupport(SharedType.Redshift));
            Assert.IsType<MySqlConnectionsSupport>(ConnectionsSupportFactory.GetConnectionsSupport(SharedType.MySql));
            Assert.IsType<DatarbicksConnectionsSupport>(ConnectionsSupportFactory.GetConnectionsSupport(SharedType.Databricks_Unity));
        }

        [Fact]
        public void SourceTypeWithoutSupportIsRejected()
        {
            // -1 is not a defined source type; the exception's message must include the value.
            var exception = Assert.Throws<ArgumentException>(() => ConnectionsSupportFactory.GetConnectionsSupport((SharedType)(-1)));
            Assert.Contains("-1", exception.Message);
        }

        [Fact]
        public void DbtCoreManifestInAMissingFolderGivesAFailedConnection()
        {
            var support = ConnectionsSupportFactory.GetConnectionsSupport(SharedType.DbtCore);
            // The random folder is never created, so the manifest's folder does not exist.
            string manifestPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "manifest.json");
            // Param2 "Manual" with the manifest's path as Host is the case under test.
            string connectionString = support.GetConnectionString(new ConnectionStringParameters { Param2 = "Manual", Host = manifestPath });

            // TryConnection takes a delegate that builds the connection string; the failure comes
            // back in the result with IsSuccess false and a message, not as an exception.
            var result = support.TryConnection(new TryConnectionParameters { ConnectionStringBuilder = () => connectionString });

            Assert.False(result.IsSuccess);
            Assert.Equal("Could not find specified manifest.json file.", result.Message);
        }

        [Fact]
        public void Neo4jConnectionStringKeepsAPasswordHoldingASemicolonAndAnEqualsSignAsOneValue()
        {
            var support = ConnectionsSupportFactory.GetConnectionsSupport(SharedType.Neo4j);

            // ";" and "=" are separators in connection string syntax, so the password has to be
            // quoted to stay one value.
            string connectionString = support.GetConnectionString(new ConnectionStringParameters { Host = "bolt://graph1:7687", Login = "reader", Password = "p;ss=1", Database = "movies", WithDatabase = true });

            // Read back as Neo4jSession reads it.
            var values = new DbConnectionStringBuilder { ConnectionString = connectionString };
            Assert.Equal("reader", values["login"]);
            // DbConnectionStringBuilder removes the quoting, so the password comes back exactly as
            // given.
            Assert.Equal("p;ss=1", values["password"]);
            Assert.Equal("movies", values["database"]);
        }

        [Fact]
        public void ClosingADirectOracleConnection_KeepsTheUnpackedWallet_WhichClosingAWalletConnectionRemoves()
        {
            var support = ConnectionsSupportFactory.GetConnectionsSupport(SharedType.Oracle);
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // The alias db_high is the one the CLOUD_WALLET connection names in Param3.
            File.WriteAllText(Path.Combine(folder, "tnsnames.ora"), "db_high=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=127.0.0.1)(PORT=1))(CONNECT_DATA=(SERVICE_NAME=db)))");
            string wallet = folder + ".zip";
            // The wallet is a zip of that folder, placed next to it with the same name plus
            // ".zip".
            ZipFile.CreateFromDirectory(folder, wallet);
            try
            {
                // The wallet is unpacked to OracleWalletHelper.UnpackedWalletPath, the folder the
                // asserts below check.
                OracleWalletHelper.UnpackWalletFile(wallet);
                // Param1 chooses the kind of connection: DIRECT with host, port and identifier, or
                // CLOUD_WALLET with a TNS alias.
                string direct = support.GetConnectionString(new ConnectionStringParameters { Param1 = "DIRECT", Host = "127.0.0.1", Port = 1, IdentifierName = "XE", Login = "u", Password = "p" });
                string cloud = support.GetConnectionString(new ConnectionStringParameters { Param1 = "CLOUD_WALLET", Param3 = "db_high", Login = "u", Password = "p" });

                // Closing the direct connection must leave the unpacked tnsnames.ora in place.
                support.CloseConnection(new OracleConnection(direct));
                Assert.True(File.Exists(Path.Combine(OracleWalletHelper.UnpackedWalletPath, "tnsnames.ora")));

                // The wallet connection carries TnsAdmin set to the unpacked folder, and closing
                // it must delete that folder.
                support.CloseConnection(new OracleConnection(cloud) { TnsAdmin = OracleWalletHelper.UnpackedWalletPath });
                Assert.False(Directory.Exists(OracleWalletHelper.UnpackedWalletPath));
            }
            finally
            {
                // Only the source folder and the zip are removed here; the unpacked folder is gone
                // after the second close.
                Directory.Delete(folder, true);
                File.Delete(wallet);
            }
        }
    }
}
