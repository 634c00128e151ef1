/*
 * Adds Description and DescriptionPlain to the identifiers inherited from ObjectId.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ObjectIdDescription : ObjectId
    {
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public ObjectIdDescription()
        {
        }
    }
}
