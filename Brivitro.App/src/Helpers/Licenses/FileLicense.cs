namespace Brivitro.App.Helpers.Licenses
{
    /// <summary>
    /// One licence of a licence file, with the model it is saved as.
    /// </summary>
    public class FileLicense
    {
        public FileLicenseModel FileLicenseModel { get; set; }
    }
}
