namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// A documented table-like object that can be the source of a lineage flow: what identifies it
    /// in the repository, and where its data is stored when it is kept outside a database.
    /// </summary>
    public interface IDataLineageTableObject : IDataLineageObjectRow
    {
        string Location { get; }
    }
}
