using System.Collections.Generic;

namespace Brivitro.App.Helpers.Licenses
{
    /// <summary>
    /// A licence file and the licences read from it.
    /// </summary>
    public class LicenseFileData
    {
        public string LicenseFile { get; set; }

        public List<FileLicense> Licenses { get; set; } = new List<FileLicense>();
    }
}
