/*
 * Base for parameter types that identify an object by BaseId, with UpdateId carried alongside.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ObjectId
    {
        public int BaseId { get; set; }
        public int UpdateId { get; set; }

        public ObjectId()
        {
        }

        public ObjectId(int baseId)
        {
            BaseId = baseId;
        }
    }
}
