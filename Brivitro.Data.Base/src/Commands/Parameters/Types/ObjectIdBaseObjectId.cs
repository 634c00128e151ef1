/*
 * Adds a separate Id to the BaseId and UpdateId inherited from ObjectId.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ObjectIdBaseObjectId : ObjectId
    {
        public int Id { get; set; }

        public ObjectIdBaseObjectId()
        {
        }
    }
}
