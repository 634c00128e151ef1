/*
 * Labels the kind of query reported by rule-run execution start and finish events.
 */
namespace Brivitro.DataQuality.Enums;
public enum DataQualityQueryType
{
    NumberOfFailedRows,
    NumberOfNullRows,
    NumberOfTestedRows,
    NumberOfAllRows,
    FailedRows
}
