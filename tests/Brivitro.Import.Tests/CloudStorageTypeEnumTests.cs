/*
 * Checks that CloudStorageTypeEnum accepts only database-type codes that belong to cloud storage.
 * The valid code is derived from an enum value through ToDatabaseType and TypeToString rather than
 * written out, so the test follows any change of the code text, while SQL Server, null and an
 * arbitrary string must be rejected.
 */
using Brivitro.Import.Enums;
using Brivitro.Shared.Enums;
using Xunit;

namespace Brivitro.Import.Tests
{
    public class CloudStorageTypeEnumTests
    {
        [Fact]
        public void OnlyCloudStorageDatabaseCodesAreValid()
        {
            var dataLakeCode = SharedDatabaseTypeEnum.TypeToString(CloudStorageTypeEnum.ToDatabaseType(CloudStorageTypeEnum.CloudStorageType.AzureDataLakeStorage));

            Assert.True(CloudStorageTypeEnum.IsValidDatabaseString(dataLakeCode));
            Assert.False(CloudStorageTypeEnum.IsValidDatabaseString(SharedDatabaseTypeEnum.TypeToString(SharedDatabaseTypeEnum.DatabaseType.SqlServer)));
            Assert.False(CloudStorageTypeEnum.IsValidDatabaseString(null));
            Assert.False(CloudStorageTypeEnum.IsValidDatabaseString("MANUAL"));
        }
    }
}
