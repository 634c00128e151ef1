using System;

namespace Brivitro.App.API.Enums
{
    /// <summary>
    /// The kind of a licence, as the licence service codes it. Codes are read without regard to case; a missing or unknown code reads as Unknown.
    /// </summary>
    public static class LicenseTypeEnum
    {
        public enum LicenseType
        {
            Unknown,
            Trial,
            Subscription,
            Perpetual
        }

        public static LicenseType GetValue(string code)
        {
            return !string.IsNullOrWhiteSpace(code) && Enum.TryParse(code.Trim(), true, out LicenseType value) && Enum.IsDefined(value)
                ? value
                : LicenseType.Unknown;
        }
    }
}
