using System;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.Tools.Export;
using Xunit;
using DatabaseType = Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// Exporting descriptions back to a source, behind the licence and the repository's sign-in. No PostgreSQL or
    /// MySQL comments exporter is in the program, so the test databases cannot take them.
    /// </summary>
    [Collection(nameof(StaticData))]
    public class DescriptionsExportTests
    {
        [Fact]
        public void OracleSource_ExportsThroughItsCommentsExporter_AndASourceWithoutOne_WritesNothing()
        {
            try
            {
                CommandsFileTests.UseUnreachableRepository();

                // The comments exporter starts from the documentation's descriptions in the repository.
                var exception = Assert.ThrowsAny<Exception>(() => DatabaseSupportFactory.GetDatabaseSupport(DatabaseType.OracleEBS, false)
                    .ExportExtendedPropertiesOrComments(new BackgroundProcessingWorker(), "Data Source=127.0.0.1:1/XE;User Id=u;Password=p", 1, null, null));
                Assert.Matches(CommandsFileTests.RepositoryFailure, exception.Message);

                var worker = new BackgroundProcessingWorker();
                DatabaseSupportFactory.GetDatabaseSupport(DatabaseType.AzureBlobStorage, false).ExportExtendedPropertiesOrComments(worker, null, 1, null, null);
                Assert.True(worker.HasResult);
                Assert.False(worker.HasError);
            }
            finally
            {
                CommandsFileTests.ForgetRepository();
            }
        }
    }
}
