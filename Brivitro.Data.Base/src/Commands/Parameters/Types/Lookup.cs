/*
 * Extends the inherited linked-domain data with a lookup's title and two description forms.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class Lookup : ObjectWithLinkedDomainsAreas
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
    }
}
