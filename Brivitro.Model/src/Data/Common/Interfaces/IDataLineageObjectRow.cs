namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// An imported object that can stand at either end of a data lineage flow, or own a data
    /// process: what identifies it in the repository and in its source.
    /// </summary>
    public interface IDataLineageObjectRow
    {
        int? ObjectId { get; }

        int? DatabaseId { get; }

        string Name { get; }

        string Schema { get; }

        string ExternalId { get; }

        string TypeAsString { get; }

        string SubtypeAsString { get; }
    }
}
