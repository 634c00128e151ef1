/*
 * Adds title, location and object type text to the BaseId, UpdateId and descriptions inherited
 * through ObjectIdDescription.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ObjectIdTypeTitleDescription : ObjectIdDescription
    {
        public string Title { get; set; }
        public string Location { get; set; }
        public string ObjectType { get; set; }

        public ObjectIdTypeTitleDescription()
        {
        }
    }
}
