/*
 * Holds one dashboard progress row that counts objects still not linked out of a total, with the
 * same id scheme as the assigned-objects row so rows nest under their database row.
 * AddProgressCount sums counts across calls and ClearProgressCount resets them, so a refill needs
 * a clear first. ProgressValue hands both counters to a math helper, and Hyperlink and
 * RemainingCount read the same state. The second constructor chains to the first and then swaps
 * the folder icon for a database-specific one.
 */
using Brivitro.App.Helpers.Math;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Shared.Enums;

namespace Brivitro.App.StewardHub.Models;

public class LinkedToDomainsProgressObjectRow : IStewardHubDashboardProgressRow
{
    private int notLinkedCount = 0;
    private int totalCount = 0;
    
    public const string LINK = "Link";
    public const string CREATE = "Create";
    
    public LinkedToDomainsProgressObjectRow(int databaseId, SharedObjectTypeEnum.ObjectType objectTypeEnum, SharedObjectTypeEnum.ObjectType parentTypeEnum, string description, string linkText)
    {
        DatabaseId = databaseId;
        this.UniqueId = $"{databaseId}_{objectTypeEnum.TypeToString()}";
        // A Database row gets an empty parent id; every other type points at the id of the row
        // built for parentTypeEnum in the same database.
        this.UniqueParentId = objectTypeEnum == SharedObjectTypeEnum.ObjectType.Database ? string.Empty : $"{databaseId}_{parentTypeEnum.TypeToString()}";
        this.ObjectDisplayName = description;
        this.ObjectType = objectTypeEnum;
        LinkActionText = linkText;
        this.ImageIndex = IconsSupport.GetFolderImageIndex();
    }

    public LinkedToDomainsProgressObjectRow(int databaseId, SharedObjectTypeEnum.ObjectType objectTypeEnum, SharedObjectTypeEnum.ObjectType parentTypeEnum, string description, SharedDatabaseTypeEnum.DatabaseType? databaseType, string linkText)
        : this(databaseId, objectTypeEnum, parentTypeEnum, description, linkText)
    {
        this.ImageIndex = IconsSupport.GetDatabaseNodeImageIndex(databaseType, objectTypeEnum);
    }
    
    public void AddProgressCount(int notLinkedCount, int totalCount)
    {
        this.notLinkedCount += notLinkedCount;
        this.totalCount += totalCount;
    }
    
    public void ClearProgressCount()
    {
        this.notLinkedCount = 0;
        this.totalCount = 0;
    }

    public string UniqueId { get; }
    public string UniqueParentId { get; }
    public SharedObjectTypeEnum.ObjectType ObjectType { get; }
    public string ObjectDisplayName { get; }
    public int DatabaseId { get; }
    public int ImageIndex { get; }

    /// <summary>
    /// Returns null when nothing is counted, so the helper is never called with a zero total;
    /// otherwise the percent comes from the not-linked count measured against the total.
    /// </summary>
    public int? ProgressValue => (this.totalCount == 0) ? 
        null 
        : MathHelper.CalculatePercentageOneMinusFraction(this.notLinkedCount, this.totalCount);
    
    public string Hyperlink
    {
        get
        {
            // Action text only while the percent is known and below 100; otherwise empty.
            if (ProgressValue.HasValue)
            {
                if (ProgressValue.Value < 100)
                {
                    return LinkActionText;
                }
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// Empty here; SuggestionsPrimaryKeysProgressObjectRow overrides it to show a suggestions link.
    /// </summary>
    public virtual string SuggestionsHyperLink => string.Empty;

    /// <summary>
    /// Returned exactly as summed, with no clamping, unlike the assigned-row variant.
    /// </summary>
    public int RemainingCount => this.notLinkedCount;
    
    private string LinkActionText { get; set; }
}
