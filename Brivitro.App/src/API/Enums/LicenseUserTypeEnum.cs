using System;

namespace Brivitro.App.API.Enums
{
    /// <summary>
    /// Whom a licence's seats belong to, as the licence service codes it. Codes are read without regard to case; a missing or unknown code reads as Unknown.
    /// </summary>
    public static class LicenseUserTypeEnum
    {
        public enum LicenseUserType
        {
            Unknown,
            Named,
            Concurrent
        }

        public static LicenseUserType GetValue(string code)
        {
            return !string.IsNullOrWhiteSpace(code) && Enum.TryParse(code.Trim(), true, out LicenseUserType value) && Enum.IsDefined(value)
                ? value
                : LicenseUserType.Unknown;
        }
    }
}
