namespace Brivitro.Model.Data.DataLineage
{
    /// <summary>
    /// One end of a lineage flow: the object it reaches (by repository id, or by name, schema, type
    /// and external id) and the direction of the flow.
    /// </summary>
    public class BaseDataFlowObject
    {
        public int? ObjectId { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectType { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectExternalId { get; set; }
        public string ObjectSource { get; set; }
        public int? DatabaseId { get; set; }
        public string Direction { get; set; }
        public string Source { get; set; }
        public Brivitro.Shared.Enums.LineageSourceEnum.LineageSource? LineageSource { get; set; }
    }
}
