using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.OtherObjects
{
    /// <summary>
    /// What a linked source's icon is chosen by: the type of its source database (read from the
    /// stored type code) and where it was documented.
    /// </summary>
    public class LinkedSourceImageInfo
    {
        public LinkedSourceImageInfo(string sourceDatabaseType, string source)
        {
            SourceDatabaseType = SharedDatabaseTypeEnum.StringToType(sourceDatabaseType);
            Source = source;
        }

        public SharedDatabaseTypeEnum.DatabaseType? SourceDatabaseType { get; }
        public string Source { get; }
    }
}
