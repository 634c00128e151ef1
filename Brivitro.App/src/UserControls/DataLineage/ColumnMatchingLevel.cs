/*
 * Column match strength, ranked from Exact at 0 down to Low at 3.
 */
namespace Brivitro.App.UserControls.DataLineage;

public enum ColumnMatchingLevel
{
    Exact = 0,
    High = 1,
    Mid = 2,
    Low = 3
}
