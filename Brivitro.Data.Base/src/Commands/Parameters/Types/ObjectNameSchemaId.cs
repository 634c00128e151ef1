/*
 * Adds base name, schema, external id and object type to ObjectId; the synchronization types build
 * on it.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ObjectNameSchemaId : ObjectId
    {
        public string BaseName { get; set; }
        public string BaseSchema { get; set; }
        public string BaseExternalId { get; set; }
        public string BaseObjectType { get; set; }

        public ObjectNameSchemaId()
        {
        }
    }
}
