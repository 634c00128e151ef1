/*
 * Checks AsDatabaseType, which turns command-line source types into shared database types. Several
 * command types collapse onto one shared type, and an unmapped or null value throws
 * NotSupportedException.
 */
using System;
using Brivitro.Import.Enums.Extensions;
using Xunit;
using CommandType = Brivitro.Data.Commands.Enums.DatabaseType;
using SharedType = Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType;

namespace Brivitro.Import.Tests
{
    public class SourceTypeMappingTests
    {
        [Fact]
        public void CommandLineSourceTypeBecomesTheSharedSourceType()
        {
            // Redshift and Azure SQL Database map to the engines they are handled as, PostgreSQL
            // and SQL Server.
            Assert.Equal(SharedType.PostgreSql, CommandType.Redshift.AsDatabaseType());
            Assert.Equal(SharedType.SqlServer, CommandType.AzureSQLDatabase.AsDatabaseType());
            Assert.Equal(SharedType.PowerBiReportsAndDataset, CommandType.PowerBi.AsDatabaseType());
            Assert.Equal(SharedType.Teradata, CommandType.Tera.AsDatabaseType());
        }

        [Fact]
        public void UnmappedOrMissingSourceTypeIsNotSupported()
        {
            Assert.Throws<NotSupportedException>(() => CommandType.Odbc.AsDatabaseType());
            // The extension also accepts a nullable value; null throws just as the unmapped Odbc
            // does.
            Assert.Throws<NotSupportedException>(() => ((CommandType?)null).AsDatabaseType());
        }
    }
}
