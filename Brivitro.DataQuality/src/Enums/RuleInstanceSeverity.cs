/*
 * Severities are numbered 1 to 4 in rising order, so the default value 0 matches no member.
 */
namespace Brivitro.DataQuality.Enums;

public enum RuleInstanceSeverity
{
    Low = 1,
    Mid = 2,
    High = 3,
    Critical = 4
}
