/*
 * Flat row that puts a flow beside the names and types of its process, processor and object. It
 * has no navigation properties, so every value comes from the row itself.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DataFlowsV
    {
        public int FlowId { get; set; }
        public int ProcessId { get; set; }
        public int ProcessorId { get; set; }
        public string ProcessorSchema { get; set; }
        public string ProcessorName { get; set; }
        public string ProcessorType { get; set; }
        public string ProcessName { get; set; }
        public string Direction { get; set; }
        public int ObjectId { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectName { get; set; }
        public string ObjectType { get; set; }
        public string FlowSource { get; set; }
        public string ProcessorSource { get; set; }
    }
}
