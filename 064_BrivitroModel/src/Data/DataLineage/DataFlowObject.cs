using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataLineage
{
    public class DataFlowObject : IInitializable
    {
        public int FlowId { get; set; }
        public int ProcessId { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public string Direction { get; set; }
        public string Source { get; set; }
        public string LineageSource { get; set; }
        public string Status { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
