/*
 * Kinds of rule parameter value, with explicit numbers 0 to 8 that stay fixed even if members are
 * reordered.
 */
namespace Brivitro.DataQuality.Enums;

public enum RuleParameterType
{
    STRING = 0,
    LONG = 1,
    LOOKUP = 2,
    DATE = 3,
    REGEX = 4,
    SQL_LIKE_PATTERN = 5,
    SQL_IN_PHRASE = 6,
    SQL_WHERE_CLAUSE = 7,
    DATE_INTERVAL = 8
}
