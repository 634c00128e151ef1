/*
 * Describes one step of a schema update, by UpdateId, with its status, message and optional object
 * count.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class SchemaUpdateStep
    {
        public int StepId { get; set; }
        public int UpdateId { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
        public int? ObjectsCount { get; set; }
        public string Message { get; set; }
    }
}
