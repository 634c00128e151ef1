namespace Brivitro.App.LoginFormTools.Tools.Enums
{
    public enum LoginType
    {
        /// <summary>
        /// BrivitroAccount is 0, so it is the default for an unset LoginType.
        /// </summary>
        BrivitroAccount,
        LicenseFile
    }
}
