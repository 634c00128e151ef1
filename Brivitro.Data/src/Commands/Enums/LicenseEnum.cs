namespace Brivitro.Data.Commands.Enums
{
    /// <summary>
    /// Values come from position: BrivitroAccount is 0, LocalFile is 1 and Remote is 2.
    /// </summary>
    public enum LicenseEnum
    {
        BrivitroAccount,
        LocalFile,
        /// <summary>
        /// A licence checked with the licence server when signing in.
        /// </summary>
        Remote
    }
}
