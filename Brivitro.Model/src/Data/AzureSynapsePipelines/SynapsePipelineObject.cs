namespace Brivitro.Model.Data.AzureSynapsePipelines
{
    /// <summary>
    /// A pipeline or dataset read from a Synapse workspace before it becomes a synchronization
    /// object.
    /// </summary>
    public class SynapsePipelineObject
    {
        public string Name { get; set; }
        /// <summary>
        /// The workspace folder the object is kept in; empty when it is in none.
        /// </summary>
        public string Path { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string Subtype { get; set; }
        public string ExternalId { get; set; }
    }
}
