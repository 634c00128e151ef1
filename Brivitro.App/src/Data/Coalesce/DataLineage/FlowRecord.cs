namespace Brivitro.App.Data.Coalesce.DataLineage
{
    /// <summary>
    /// One flow of a workspace node: the node that processes it, the node the data comes from
    /// (empty when the node has no source node) and the node it flows into.
    /// </summary>
    public record FlowRecord(string ProcessorId, string OutFlowName, string InFlowName);
}
