/*
 * Maps each ColumnMatchingLevel to a display caption and an image resource, and fixes Exact as the
 * default level.
 */
using Brivitro.Resources;
using System.Drawing;

namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// Helper for <see cref="ColumnMatchingLevel"/>
/// </summary>
public static class ColumnMatchingLevelHelper
{
    public const ColumnMatchingLevel DEFAULT_MATCH_LEVEL = ColumnMatchingLevel.Exact;

    /// <summary>
    /// Caption for column matching level
    /// </summary>
    public static string GetCaption(ColumnMatchingLevel matchingLevel)
    {
        // Values outside the four listed levels fall to the discard arm and yield null, so callers
        // showing the caption must handle a null string.
        return matchingLevel switch
        {
            ColumnMatchingLevel.Exact => "Auto match: exact",
            ColumnMatchingLevel.High => "Auto match: high tolerance",
            ColumnMatchingLevel.Mid => "Auto match: medium tolerance",
            ColumnMatchingLevel.Low => "Auto match: low tolerance",
            _ => null
        };
    }

    /// <summary>
    /// Image for column matching level
    /// </summary>
    public static Image GetImage(ColumnMatchingLevel matchingLevel)
    {
        // Any value not matched to a resource, including unknown levels, returns null, so callers
        // must handle a missing image.
        return matchingLevel switch
        {
            ColumnMatchingLevel.Exact => Brivitro.Resources.Resources.automatch_exact_16,
            ColumnMatchingLevel.High => Brivitro.Resources.Resources.automatch_hi_16,
            ColumnMatchingLevel.Mid => null,
            ColumnMatchingLevel.Low => Brivitro.Resources.Resources.automatch_lo_16,
            _ => null
        };
    }
}
