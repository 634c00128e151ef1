using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.LinkedSources
{
    public class LinkedSourceObjectForMenuObject : Common.Objects.ObjectForMenuObject, IInitializable
    {
        public new void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }

        public int? SourceDatabaseId { get; set; }
        public string SourceDatabaseTitle { get; set; }
        public string SourceDatabaseType { get; set; }
        /// <summary>
        /// Class code of the documented database (SharedDatabaseClassEnum).
        /// </summary>
        public string SourceDatabaseClass { get; set; }

        /// <summary>
        /// The source's title in brackets after the linked source's name, e.g. " (Sales DB)";
        /// empty when the source has no title.
        /// </summary>
        public string SourceDatabaseTitleToDisplay => string.IsNullOrEmpty(SourceDatabaseTitle) ? string.Empty : $" ({SourceDatabaseTitle})";
    }
}
