using System;

namespace Brivitro.App.API.Enums
{
    /// <summary>
    /// The role of the signed-in user in the account, as the account service codes it. Codes are read without regard to case; a missing or unknown code reads as Unknown.
    /// </summary>
    public static class AccountRoleEnum
    {
        public enum AccountRole
        {
            Unknown,
            Owner,
            Admin,
            Member
        }

        public static AccountRole GetValue(string code)
        {
            return !string.IsNullOrWhiteSpace(code) && Enum.TryParse(code.Trim(), true, out AccountRole value) && Enum.IsDefined(value)
                ? value
                : AccountRole.Unknown;
        }
    }
}
