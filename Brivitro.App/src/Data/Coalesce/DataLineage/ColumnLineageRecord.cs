namespace Brivitro.App.Data.Coalesce.DataLineage
{
    /// <summary>
    /// One column link of a node: the source node and column a column is built from, and the
    /// target node and column built from it.
    /// </summary>
    public record ColumnLineageRecord(string NodeId, string SourceNodeName, string SourceColumnName, string TargetNodeName, string TargetColumnName);
}
