namespace Brivitro.App.Helpers.Licenses
{
    /// <summary>
    /// What is saved of a licence read from a licence file: its id and its signed text, which is
    /// verified again whenever it is read back.
    /// </summary>
    public class FileLicenseModel
    {
        public string Id { get; set; }

        public string SignedLicense { get; set; }
    }
}
