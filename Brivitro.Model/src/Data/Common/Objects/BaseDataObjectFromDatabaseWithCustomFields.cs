namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// An object of a documentation together with what is needed to show it within that
    /// documentation: the documentation's title, type and class, and its schema display settings.
    /// </summary>
    public class BaseDataObjectFromDatabaseWithCustomFields : BaseDataObjectWithCustomFields
    {
        public string DatabaseTitle { get; set; }
        public string DatabaseName { get; set; }
        /// <summary>
        /// Source type code of the documentation (SharedDatabaseTypeEnum).
        /// </summary>
        public string DatabaseType { get; set; }
        /// <summary>
        /// Class code of the documentation (SharedDatabaseClassEnum).
        /// </summary>
        public string DatabaseClass { get; set; }
        public bool? DatabaseDatabaseShowSchema { get; set; }
        public bool? DatabaseShowSchemaOverride { get; set; }
    }
}
