/*
 * Adds a Name to the identifiers inherited from ObjectId.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ObjectIdName : ObjectId
    {
        public string Name { get; set; }
        public ObjectIdName()
        {
        }
    }
}
