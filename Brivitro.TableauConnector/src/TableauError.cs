/*
 * Converts Tableau Metadata API error codes between their string form and TableauErrorEnum, and
 * maps each code string to a readable message in errorCodes. The dictionary keys, the enum members
 * and both switch statements list the same thirteen codes. Any string that StringToType accepts
 * therefore converts back unchanged through TypeToString and also finds a message. A new code has
 * to be added in all four places to keep that round trip and the message lookup intact.
 */
using System.Collections.Generic;

namespace Brivitro.TableauConnector
{
    public static class TableauError
    {
        /// <summary>
        /// Keys are the exact code strings and use the default case-sensitive comparer, so
        /// "SITE_DISABLED" finds its message but "site_disabled" does not. Indexing an unknown code
        /// throws KeyNotFoundException, whereas TryGetValue or ContainsKey avoid the exception.
        /// </summary>
        public static readonly Dictionary<string, string> errorCodes = new Dictionary<string, string>
        {
            {"ACCESS_DENIED", "You are not authorized to use the Tableau Metadata API."},
            {"BACKFILL_RUNNING", "Tableau still creating the Metadata API Store. Try again later."},
            {"FEATURE_DISABLED", "Can't run the query because the Metadata API has not been enabled yet. Run the 'tsm maintenance metadata-services enable' command to enable the Metadata API or contact your Tableau administrator."},
            {"FILTER_REQUIRED", "Can't run the query because you must be an admin. Alternatively, if you are not an admin, you can rerun the query with a field name filter to return results."},
            {"INHERITANCE_INCOMPLETE", "When queries run in filter mode, inheritance results might be incomplete."},
            {"INVALID_ARGUMENT", "The query contains an undefined fragment 'n'. Make sure to define the fragment."},
            {"LINKED_RESULTS_INCOMPLETE", "When queries run in filter mode, linked results might be incomplete."},
            {"NODE_LIMIT_EXCEEDED", "The request exceeded the node limit. Try to lower the Query limit count in a Brivitro connector window."},
            {"PERMISSIONS_MODE_SWITCHED", "One or more of attributes used in your filter contain sensitive data. Your results have been automatically filtered to contain only the results you have permissions to see."},
            {"SITE_DISABLED", "The Metadata API is not enabled for this site."},
            {"TIME_LIMIT_EXCEEDED", "Timeout limit has been exceeded."},
            {"USER_VISIBILITY_IS_LIMITED", "The attributes used in your sort contain sensitive data so results exclude the sort."},
            {"MAX_PAGE_SIZE_EXCEEDED", "The value chosen for \"first\" exceeded the maximum page size. Try to lower the Query limit count in a Brivitro connector window."},
        };

        /// <summary>
        /// Each member name is spelled exactly like the code string used by the dictionary and by
        /// both converters.
        /// </summary>
        public enum TableauErrorEnum
        {
            ACCESS_DENIED, BACKFILL_RUNNING, FEATURE_DISABLED,
            FILTER_REQUIRED, INHERITANCE_INCOMPLETE, INVALID_ARGUMENT,
            LINKED_RESULTS_INCOMPLETE, NODE_LIMIT_EXCEEDED, PERMISSIONS_MODE_SWITCHED, SITE_DISABLED,
            TIME_LIMIT_EXCEEDED, USER_VISIBILITY_IS_LIMITED, MAX_PAGE_SIZE_EXCEEDED
        }

        /// <summary>
        /// Accepts a nullable value. A null, or a value outside the named members such as
        /// (TableauErrorEnum)99, matches no case and returns null.
        /// </summary>
        public static string TypeToString(TableauErrorEnum? error)
        {
            // The type pattern rejects null and unwraps the value into err for the switch.
            if (error is TableauErrorEnum err)
            {
                switch (err)
                {
                    case TableauErrorEnum.ACCESS_DENIED: return "ACCESS_DENIED";
                    case TableauErrorEnum.BACKFILL_RUNNING: return "BACKFILL_RUNNING";
                    case TableauErrorEnum.FEATURE_DISABLED: return "FEATURE_DISABLED";
                    case TableauErrorEnum.FILTER_REQUIRED: return "FILTER_REQUIRED";
                    case TableauErrorEnum.INHERITANCE_INCOMPLETE: return "INHERITANCE_INCOMPLETE";
                    case TableauErrorEnum.INVALID_ARGUMENT: return "INVALID_ARGUMENT";
                    case TableauErrorEnum.LINKED_RESULTS_INCOMPLETE: return "LINKED_RESULTS_INCOMPLETE";
                    case TableauErrorEnum.NODE_LIMIT_EXCEEDED: return "NODE_LIMIT_EXCEEDED";
                    case TableauErrorEnum.PERMISSIONS_MODE_SWITCHED: return "PERMISSIONS_MODE_SWITCHED";
                    case TableauErrorEnum.SITE_DISABLED: return "SITE_DISABLED";
                    case TableauErrorEnum.TIME_LIMIT_EXCEEDED: return "TIME_LIMIT_EXCEEDED";
                    case TableauErrorEnum.USER_VISIBILITY_IS_LIMITED: return "USER_VISIBILITY_IS_LIMITED";
                    case TableauErrorEnum.MAX_PAGE_SIZE_EXCEEDED: return "MAX_PAGE_SIZE_EXCEEDED";
                }
            }
            return null;
        }

        /// <summary>
        /// Matching is ordinal and case-sensitive: "TIME_LIMIT_EXCEEDED" gives
        /// TableauErrorEnum.TIME_LIMIT_EXCEEDED, while "time_limit_exceeded", an unknown code or a
        /// null string returns null.
        /// </summary>
        public static TableauErrorEnum? StringToType(string error)
        {
            switch (error)
            {
                case "ACCESS_DENIED": return TableauErrorEnum.ACCESS_DENIED;
                case "BACKFILL_RUNNING": return TableauErrorEnum.BACKFILL_RUNNING;
                case "FEATURE_DISABLED": return TableauErrorEnum.FEATURE_DISABLED;
                case "FILTER_REQUIRED": return TableauErrorEnum.FILTER_REQUIRED;
                case "INHERITANCE_INCOMPLETE": return TableauErrorEnum.INHERITANCE_INCOMPLETE;
                case "INVALID_ARGUMENT": return TableauErrorEnum.INVALID_ARGUMENT;
                case "LINKED_RESULTS_INCOMPLETE": return TableauErrorEnum.LINKED_RESULTS_INCOMPLETE;
                case "NODE_LIMIT_EXCEEDED": return TableauErrorEnum.NODE_LIMIT_EXCEEDED;
                case "PERMISSIONS_MODE_SWITCHED": return TableauErrorEnum.PERMISSIONS_MODE_SWITCHED;
                case "SITE_DISABLED": return TableauErrorEnum.SITE_DISABLED;
                case "TIME_LIMIT_EXCEEDED": return TableauErrorEnum.TIME_LIMIT_EXCEEDED;
                case "USER_VISIBILITY_IS_LIMITED": return TableauErrorEnum.USER_VISIBILITY_IS_LIMITED;
                case "MAX_PAGE_SIZE_EXCEEDED": return TableauErrorEnum.MAX_PAGE_SIZE_EXCEEDED;
            }
            // Null means the code was not recognized, so read .Value only after checking HasValue.
            return null;
        }
    }
}
