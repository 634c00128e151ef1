/*
 * Names an object by its name and schema, with no numeric identifier.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ObjectNameSchema
    {
        public string Name { get; set; }
        public string Schema { get; set; }

        public ObjectNameSchema()
        {
        }
    }
}
