/*
 * Flat row pairing a processor, named by schema, name and type within a database, with one of its
 * processes and that process's source.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DataProcessesV
    {
        public int ProcessorId { get; set; }
        public int DatabaseId { get; set; }
        public string ProcessorSchema { get; set; }
        public string ProcessorName { get; set; }
        public string ProcessorType { get; set; }
        public int ProcessId { get; set; }
        public string ProcessName { get; set; }
        public string Source { get; set; }
    }
}
