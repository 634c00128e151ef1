/*
 * One data lineage process row, filled from a DbDataReader through DbDataReaderInitializer. It
 * holds its processor, name, three description forms, script and language, external and linked
 * source ids, order and edit flag.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataLineage
{
    public class DataProcessObject : IInitializable
    {
        public int ProcessId { get; set; }
        public int ProcessorId { get; set; }
        public string ProcessorType { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionSearch { get; set; }
        public string Script { get; set; }
        public string ExternalId { get; set; }
        public int? LinkedSourceId { get; set; }
        public int? ProcessOrder { get; set; }
        /// <summary>
        /// BlockEdit is an int here, while DataColumnsFlowObject holds BlockEdit as bool?, so code
        /// moving values between the two must convert.
        /// </summary>
        public int BlockEdit { get; set; }
        public string Source { get; set; }
        public string LineageSource { get; set; }
        public string Language { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
