/*
 * Dashboard row contract identified by string ids with a parent id, carrying object details and
 * progress values; counts are added as not-linked and total pairs and can be cleared.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.StewardHub.Interfaces;

public interface IStewardHubDashboardProgressRow
{
    void AddProgressCount(int notLinkedCount, int totalCount);
    void ClearProgressCount();
    string UniqueId { get; }
    string UniqueParentId { get; }
    SharedObjectTypeEnum.ObjectType ObjectType { get; }
    string ObjectDisplayName { get; }
    int DatabaseId { get; }
    int ImageIndex { get; }
    int? ProgressValue { get; }
    string Hyperlink { get; }
    string SuggestionsHyperLink { get; }
    int RemainingCount { get; }
}
