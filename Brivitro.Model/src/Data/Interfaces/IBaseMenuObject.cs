using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// An object held by the navigation's data layer: what the tree, search and tooltips show of it.
    /// </summary>
    public interface IBaseMenuObject
    {
        int Id { get; }
        SharedObjectTypeEnum.ObjectType ObjectTypeEnum { get; }
        string Title { get; set; }
        /// <summary>
        /// Workflow status of the object; null when it has none.
        /// </summary>
        int? WorkflowStatusId { get; set; }
        /// <summary>
        /// Name shown in search results.
        /// </summary>
        string DisplayName { get; }
        /// <summary>
        /// Title of the container the object is in; null for containers.
        /// </summary>
        string ParentName { get; }
        /// <summary>
        /// True when the shown name contains the search string (case ignored).
        /// </summary>
        bool MatchesSearch(string searchString);
    }
}
