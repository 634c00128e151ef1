/*
 * Holds an FTP/SFTP file listing together with a connection, and turns each listed file into an
 * import item that is bound to that same connection.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Helpers.FileImport;
using Brivitro.Import.Helpers.CloudStorage.FtpSftp;

namespace Brivitro.App.Import.CloudStorage
{
    public class FtpSftpResultObject : ICloudStorageResultObject
    {
        public List<FtpSftpFile> Result { get; set; }
        public IFtpSftpConnection FtpSftpClient { get; set; }
        public string WarningMessage { get; set; }

        /// <summary>
        /// Result must be assigned before this method or GetStreamableImportItems is called, since
        /// both enumerate it directly.
        /// </summary>
        public List<string> CloudStorageItems()
        {
            return Result.Select(x => x.Name).ToList();
        }

        public List<ImportItem> GetStreamableImportItems()
        {
            List<ImportItem> items = new List<ImportItem>();
            foreach (var ftpSftpFile in Result)
            {
                var newItem = new FtpSftpImportItem(FtpSftpClient, ftpSftpFile);
                items.Add(newItem);
            }

            return items;
        }
    }
}
