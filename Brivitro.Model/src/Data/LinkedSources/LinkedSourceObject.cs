using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.LinkedSources
{
    public class LinkedSourceObject : IInitializable
    {
        /// <summary>
        /// The documented database the linked source points to; null or 0 when it points to none.
        /// </summary>
        public int? SourceDatabaseId { get; set; }

        public string SourceDatabaseTitle { get; set; }

        /// <summary>
        /// The documentation the linked source belongs to.
        /// </summary>
        public int DatabaseId { get; set; }

        /// <summary>
        /// The schema the source's unqualified names are read in.
        /// </summary>
        public string DefaultSchema { get; set; }

        public string Schema { get; set; }

        /// <summary>
        /// Code of the SQL dialect of the source's queries.
        /// </summary>
        public string SqlDialect { get; set; }

        /// <summary>
        /// Type code of the documented database (SharedDatabaseTypeEnum).
        /// </summary>
        public string SourceDatabaseType { get; set; }

        /// <summary>
        /// Class code of the documented database (SharedDatabaseClassEnum).
        /// </summary>
        public string SourceDatabaseClass { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
