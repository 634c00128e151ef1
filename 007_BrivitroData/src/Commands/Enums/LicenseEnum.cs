namespace Brivitro.Data.Commands.Enums
{
    /// <summary>
    /// Values come from position: BrivitroAccount is 0 and LocalFile is 1.
    /// </summary>
    public enum LicenseEnum
    {
        BrivitroAccount,
        LocalFile
    }
}
