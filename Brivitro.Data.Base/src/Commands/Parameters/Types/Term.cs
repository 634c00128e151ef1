/*
 * Editable term with an id, an optional parent, database and level, and descriptions, plus the
 * linked domains and areas inherited from ObjectWithLinkedDomainsAreas.
 */
using Brivitro.Model.Data.Common.Objects;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class Term : ObjectWithLinkedDomainsAreas
    {
        public int Id { get; set; }
        public int? ParentId { get; set; }
        public int? DatabaseId { get; set; }
        public int? Level { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }

        public Term() : base()
        { }
    }
}
