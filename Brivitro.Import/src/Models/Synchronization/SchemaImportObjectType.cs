namespace Brivitro.Import.Models.Synchronization
{
    /// <summary>
    /// Scope of an import object entry.
    /// </summary>
    public enum SchemaImportObjectType
    {
        Schema,
        ServerLevelObjects,
        FutureSchemasObjects,
        /// <summary>
        /// An ordinary schema entry of the schema picker.
        /// </summary>
        NoType = Schema,
        /// <summary>
        /// The picker's entry for the types read at server level.
        /// </summary>
        ServerLevel = ServerLevelObjects,
        /// <summary>
        /// The picker's entry for schemas created after the import was set up.
        /// </summary>
        FutureSchemas = FutureSchemasObjects,
        Default,
        Documentation,
        DataLakeInputDocumentation
    }
}
