/*
 * Holds the four severity labels LOW, MID, HIGH and CRITICAL as string constants, with no behavior
 * of its own.
 */
using Brivitro.DataQuality.Enums;
using Brivitro.DataQuality.Models;

namespace Brivitro.DataQuality
{
    public class RuleInstancesHelpers
    {
        public const string SEVERITY_LOW = "LOW";
        public const string SEVERITY_MID = "MID";
        public const string SEVERITY_HIGH = "HIGH";
        public const string SEVERITY_CRITICAL = "CRITICAL";
    }
}
