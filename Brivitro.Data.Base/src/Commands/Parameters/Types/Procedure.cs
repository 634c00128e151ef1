/*
 * Adds a title, descriptions and an optional linked source id to the domain and area link tracking
 * of its base.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class Procedure : ObjectWithLinkedDomainsAreas
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public int? LinkedSourceId { get; set; }
    }
}
