/*
 * One data flow link in lineage, filled from a DbDataReader through DbDataReaderInitializer. It
 * holds the flow and process ids, the object the flow touches with its type, name, schema,
 * subtype, external id and database, the Direction as a string, and the processor of the process.
 */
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
        /// <summary>
        /// ProcessorId is nullable while ProcessId is not, so a row always has a process number but
        /// the processor may be unset.
        /// </summary>
        public int? ProcessorId { get; set; }
        public string ProcessorType { get; set; }
        public string ProcessName { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectExternalId { get; set; }
        public string ObjectSource { get; set; }
        public int? DatabaseId { get; set; }
        public string DatabaseName { get; set; }
        public bool? ShowSchema { get; set; }
        public bool? ShowSchemaOverride { get; set; }
        public string CreatedBy { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
