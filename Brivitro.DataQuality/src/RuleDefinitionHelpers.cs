/*
 * Defines the three accepted rule definition types and checks a string against them by exact,
 * case-sensitive comparison, so null or any other spelling is rejected.
 */
namespace Brivitro.DataQuality
{
    public class RuleDefinitionHelpers
    {
        public const string REGEX_RULE_TYPE = "REGEX";
        public const string SQL_RULE_TYPE = "SQL";
        public const string CUSTOM_SQL = "CUSTOM_SQL";

        public static bool IsValidDefinitionType(string definitionType)
        {
            return definitionType == SQL_RULE_TYPE || definitionType == REGEX_RULE_TYPE || definitionType == CUSTOM_SQL;
        }
    }
}
