namespace Brivitro.Model.Data.DataLineage
{
    public class SynchronizationDataFlowObject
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
