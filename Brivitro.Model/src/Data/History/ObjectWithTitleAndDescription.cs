/*
 * Plain holder of an object's id, name, title and description, without reader initialization.
 */
namespace Brivitro.Model.Data.History
{
    public class ObjectWithTitleAndDescription
    {
        public int ObjectId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
