/*
 * Holds one count for an object type within a schema; ObjectsCounter increments Count in place
 * when the same pair is added again.
 */
namespace Brivitro.Import.Tools
{
    public class ObjectCounter
    {
        public string ObjectType { get; set; }
        public string SchemaName { get; set; }
        public int Count { get; set; }

        public ObjectCounter(string objectType, string schemaName, int counter)
        {
            this.ObjectType = objectType;
            this.SchemaName = schemaName;
            this.Count = counter;
        }
    }
}
