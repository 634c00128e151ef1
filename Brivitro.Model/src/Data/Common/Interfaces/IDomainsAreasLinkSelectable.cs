using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// A domain or area link that can be marked for adding to or removing from an object.
    /// </summary>
    public interface IDomainsAreasLinkSelectable
    {
        int Id { get; set; }
        SharedObjectTypeEnum.ObjectType ObjectType { get; }
        bool IsForAdding { get; }
        bool IsForRemoving { get; }
    }
}
