namespace Brivitro.Model.Data.AzureDataFactory
{
    /// <summary>
    /// An object read from a data factory (pipeline, dataset or runtime source or sink) before it
    /// becomes a synchronization object.
    /// </summary>
    public class AdfOutputObject
    {
        public string Name { get; set; }
        /// <summary>
        /// The factory folder the object is kept in; empty when it is in none.
        /// </summary>
        public string Schema { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string Subtype { get; set; }
        public string ExternalId { get; set; }
        /// <summary>
        /// The source query of a runtime source, when it has one.
        /// </summary>
        public string Definition { get; set; }
    }
}
