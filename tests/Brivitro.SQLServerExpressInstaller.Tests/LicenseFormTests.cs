/*
 * Checks that the license form shows the RTF license found in an extracted installer folder, and
 * shows its embedded license text when that folder has none.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Brivitro.SQLServerExpressInstaller.Tests
{
    /// <summary>
    /// xUnit creates one XvfbDisplay for all the tests in this class and disposes it after the last
    /// one.
    /// </summary>
    public class LicenseFormTests : IClassFixture<XvfbDisplay>
    {
        /// <summary>
        /// Single throws unless the form holds exactly one RichTextBox among its direct controls.
        /// </summary>
        private static RichTextBox LicenseText(Form form) => form.Controls.OfType<RichTextBox>().Single();

        [Fact]
        public void ShowsTheLicenseOfTheExtractedInstaller()
        {
            var extracted = Directory.CreateTempSubdirectory("sqlexpr-").FullName;
            // The form is expected to find LICENSE_EXPR.RTF under 1033_ENU_LP\x64 inside the
            // extracted folder.
            var licenseFolder = Directory.CreateDirectory(Path.Combine(extracted, "1033_ENU_LP", "x64")).FullName;
            File.WriteAllText(Path.Combine(licenseFolder, "LICENSE_EXPR.RTF"), @"{\rtf1\ansi Terms from the downloaded installer.\par}");
            try
            {
                using var form = new LicenseForm(extracted);

                Assert.Contains("Terms from the downloaded installer.", LicenseText(form).Text);
                Assert.NotNull(form.Icon);
            }
            finally
            {
                // The delete is recursive because the folder holds nested folders and a file.
                Directory.Delete(extracted, true);
            }
        }

        [Fact]
        public void FallsBackToTheEmbeddedLicenseText_WhenTheInstallerHasNone()
        {
            // The folder is left empty, so no license file is found.
            var extracted = Directory.CreateTempSubdirectory("sqlexpr-").FullName;
            try
            {
                using var form = new LicenseForm(extracted);

                Assert.Contains("Microsoft SQL Server Express License Terms", LicenseText(form).Text);
            }
            finally
            {
                Directory.Delete(extracted, true);
            }
        }
    }
}
