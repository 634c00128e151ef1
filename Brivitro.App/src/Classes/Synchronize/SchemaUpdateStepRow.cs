/*
 * Plain data row for one step of a schema update, linked to its update by UpdateId; ObjectsCount
 * is nullable, so a step can carry no count.
 */
namespace Brivitro.App.Classes.Synchronize
{
    public class SchemaUpdateStepRow
    {
        public int StepId { get; set; }
        public int UpdateId { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
        public int? ObjectsCount { get; set; }
        public string Message { get; set; }
    }
}
