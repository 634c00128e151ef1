using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// A domain or area an object is (to be) linked to, as picked in the object's info panel:
    /// whether the link is added or removed.
    /// </summary>
    public class DomainsAreasLinkSelectable : IDomainsAreasLinkSelectable
    {
        /// <summary>Id of the domain or area.</summary>
        public int Id { get; set; }
        public SharedObjectTypeEnum.ObjectType ObjectType { get; set; }
        public string Title { get; set; }
        /// <summary>Id of the stored link; null for a link not stored yet.</summary>
        public int? LinkId { get; set; }
        public bool IsSelected { get; set; }
        public bool IsForAdding { get; set; }
        public bool IsForRemoving { get; set; }
    }
}
