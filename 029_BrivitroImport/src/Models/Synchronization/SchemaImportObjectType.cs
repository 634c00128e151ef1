namespace Brivitro.Import.Models.Synchronization
{
    /// <summary>
    /// Scope of an import object entry.
    /// </summary>
    public enum SchemaImportObjectType
    {
        Schema,
        ServerLevelObjects,
        FutureSchemasObjects
    }
}
