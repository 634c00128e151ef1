using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Brivitro.App.Data.TableauReporting
{
    /// <summary>
    /// Helpers for the Hyper extracts that Tableau packs into its .tdsx data source archives.
    /// </summary>
    public static class HyperApiHelper
    {
        /// <summary>
        /// Writes the first .hyper entry of a zipped data source (.tdsx) to the given path,
        /// replacing a file already there. Returns false when the bytes are empty, are not a zip
        /// archive or hold no .hyper entry.
        /// </summary>
        public static bool TryExtractHyperFileFromZipArchive(byte[] zipArchiveBytes, string hyperFilePath)
        {
            if (zipArchiveBytes == null || zipArchiveBytes.Length == 0 || string.IsNullOrEmpty(hyperFilePath))
            {
                return false;
            }

            try
            {
                using (var archiveStream = new MemoryStream(zipArchiveBytes))
                using (var archive = new ZipArchive(archiveStream, ZipArchiveMode.Read))
                {
                    var hyperEntry = archive.Entries
                        .FirstOrDefault(entry => entry.FullName.EndsWith(".hyper", StringComparison.OrdinalIgnoreCase));
                    if (hyperEntry == null)
                    {
                        return false;
                    }

                    hyperEntry.ExtractToFile(hyperFilePath, overwrite: true);
                    return true;
                }
            }
            catch (InvalidDataException)
            {
                return false;
            }
        }
    }
}
