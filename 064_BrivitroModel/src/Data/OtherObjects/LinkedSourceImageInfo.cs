namespace Brivitro.Model.Data.OtherObjects
{
    /// <summary>
    /// What a linked source's icon is chosen by: the type of its source database and where it was
    /// documented.
    /// </summary>
    public class LinkedSourceImageInfo
    {
        public LinkedSourceImageInfo(string sourceDatabaseType, string source)
        {
            SourceDatabaseType = sourceDatabaseType;
            Source = source;
        }

        public string SourceDatabaseType { get; }
        public string Source { get; }
    }
}
