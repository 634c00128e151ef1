/*
 * Holds one row of a progress dashboard that tracks how many objects are assigned out of a total,
 * with ids that let rows nest under a database row. Counts are summed through AddProgressCount and
 * reset through ClearProgressCount; ProgressValue turns them into a whole percent, and Hyperlink
 * and RemainingCount are derived from the same two counters. The first constructor sets a folder
 * icon; the second chains to it and then replaces the icon with one chosen by database type and
 * object type.
 */
using System;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Shared.Enums;

namespace Brivitro.App.StewardHub.Models;

public class AssignedToCFProgressObjectRow: IStewardHubDashboardProgressRow
{
    private int assignedCount = 0;
    private int totalCount = 0;
    public const string LINK = "Link";
    public const string SET = "Assign";
    
    public AssignedToCFProgressObjectRow(int databaseId, SharedObjectTypeEnum.ObjectType objectType, SharedObjectTypeEnum.ObjectType databaseObjectType, string displayName, string linkActionText)
    {
        DatabaseId = databaseId;
        UniqueId = $"{databaseId}_{objectType.TypeToString()}";
        // A Database row gets an empty parent id so it sits at the top level; any other type
        // points at the id built from the same database id and databaseObjectType, which is the
        // UniqueId of the row created for that type.
        UniqueParentId = objectType == SharedObjectTypeEnum.ObjectType.Database ? string.Empty : $"{databaseId}_{databaseObjectType.TypeToString()}";
        ObjectDisplayName = displayName;
        ObjectType = objectType;
        LinkActionText = linkActionText;
        ImageIndex = IconsSupport.GetFolderImageIndex();
    }
    
    public AssignedToCFProgressObjectRow(int databaseId, SharedObjectTypeEnum.ObjectType objectType, SharedObjectTypeEnum.ObjectType databaseObjectType, string displayName, SharedDatabaseTypeEnum.DatabaseType? databaseType, string linkActionText)
        : this( databaseId,  objectType, databaseObjectType,  displayName, linkActionText)
    {
        ImageIndex = IconsSupport.GetDatabaseNodeImageIndex(databaseType, objectType);
    }
    
    /// <summary>
    /// Calls accumulate, so call ClearProgressCount before refilling the row to avoid double
    /// counting.
    /// </summary>
    public void AddProgressCount(int assignedCount, int totalCount)
    {
        this.assignedCount += assignedCount;
        this.totalCount += totalCount;
    }
    
    public void ClearProgressCount()
    {
        assignedCount = 0;
        totalCount = 0;
    }

    public string UniqueId { get; }
    public string UniqueParentId { get; }
    public SharedObjectTypeEnum.ObjectType ObjectType { get; }
    public string ObjectDisplayName { get; }
    public int DatabaseId { get; }
    public int ImageIndex { get; }
    
    public int? ProgressValue 
    {
        get
        {
            // Nothing counted yields null rather than 0, so the row shows no percent and Hyperlink
            // returns empty.
            if (this.totalCount == 0)
            {
                return null;
            }

            // Caps the value at 100 when assigned exceeds total, e.g. 7 assigned of 5 gives 100
            // instead of 140.
            if (this.assignedCount >= this.totalCount)
            {
                return 100;
            }
            
            if (this.assignedCount == 0)
            {
                return 0;
            }
            
            // Integer division truncates: 2 of 3 gives 200 / 3 = 66, and 1 of 300 gives 0.
            return 100 * this.assignedCount / this.totalCount;
        }
    }

    public string Hyperlink
    {
        get
        {
            // The action text shows only for a known percent below 100; null and complete rows
            // both get an empty string.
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

    public string SuggestionsHyperLink => string.Empty;

    /// <summary>
    /// Clamped at zero so an over-assigned row, e.g. 7 of 5, reports 0 remaining rather than -2.
    /// </summary>
    public int RemainingCount => Math.Max(0, this.totalCount - this.assignedCount);
    
    private string LinkActionText { get; set; }
}
