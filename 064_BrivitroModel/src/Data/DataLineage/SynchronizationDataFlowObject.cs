namespace Brivitro.Model.Data.DataLineage
{
    public class SynchronizationDataFlowObject
    {
        public SynchronizationDataFlowObject()
        {
        }

        /// <summary>
        /// A flow of the given direction to or from an imported object.
        /// </summary>
        public SynchronizationDataFlowObject(Brivitro.Model.Data.Common.Interfaces.IDataLineageObjectRow dataObjectRow, string direction)
        {
            ObjectId = dataObjectRow.ObjectId;
            ObjectName = dataObjectRow.Name;
            ObjectSchema = dataObjectRow.Schema;
            ObjectType = dataObjectRow.TypeAsString;
            ObjectSubtype = dataObjectRow.SubtypeAsString;
            ObjectExternalId = dataObjectRow.ExternalId;
            DatabaseId = dataObjectRow.DatabaseId;
            Direction = direction;
        }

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
