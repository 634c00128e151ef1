/*
 * Holds the OK, FAIL and ERROR run status strings as constants.
 */
using Brivitro.DataQuality.Enums;
using Brivitro.DataQuality.Models;

namespace Brivitro.DataQuality
{
    public class RuleRunHelpers
    {
        public const string OK_STATUS = "OK";
        public const string FAIL_STATUS = "FAIL";
        public const string ERROR_STATUS = "ERROR";
    }
}
