/*
 * Holds an optional data lake type, where null means no type is set.
 */
using Brivitro.App.Import.DataLake;

namespace Brivitro.App.Helpers.CloudStorage
{
    public class CloudStorageBrowserInfo()
    {
        public DataLakeTypeEnum.DataLakeType? DataLakeType { get; set; }
    }
}
