/*
 * Lets a file on an FTP or SFTP server be imported like a local one. The item starts in stream
 * mode, reading straight from the connection at the relative Path worked out in the constructor.
 * SaveTemporaryFile, and GetFile when nothing has been downloaded yet, copy the file into a local
 * temporary file, switch the item to file mode and mark it for deletion after import.
 * DeleteTemporaryFiles removes every download and returns the item to stream mode. A server path
 * that is not found is reported as InvalidDataProvidedException.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Import.Helpers.CloudStorage;
using Brivitro.Import.Helpers.CloudStorage.FtpSftp;
using System.IO;
using Brivitro.Import.Helpers.Files;
using Brivitro.App.Import.Exceptions;
using System;
using System.Globalization;
using Renci.SshNet.Common;
using Brivitro.App.Import.DataLake;
using Brivitro.App.Import.DataLake.Model;

namespace Brivitro.App.Helpers.FileImport
{
    public class FtpSftpImportItem : ImportItem
    {
        /// <summary>
        /// Every download made by SaveTemporaryFile, newest last; GetFile reuses the last one.
        /// </summary>
        private readonly List<FileInfo> temporaryFiles = new List<FileInfo>();
        private readonly IFtpSftpConnection ftpSftpClient;
        private bool deleteFileAfterImport;
        private readonly FtpSftpFile ftpSftpFile;
        private const int MAX_LENGTH = 200;
        private static readonly char[] forbiddenCharacters = System.IO.Path.GetInvalidFileNameChars();
        public bool IsTemporaryFile { get; private set; }
        public override bool DeleteFileAfterImport => deleteFileAfterImport;

        /// <summary>
        /// Path is set last because GetFileLocation reads Location.
        /// </summary>
        public FtpSftpImportItem(IFtpSftpConnection ftpSftpClient, FtpSftpFile file) : base(null)
        {
            this.ftpSftpClient = ftpSftpClient;
            this.ftpSftpFile = file;
            deleteFileAfterImport = false;
            IsStream = true;
            IsTemporaryFile = false;
            Name = file.Name;
            Location = file.FullPath;
            Path = GetFileLocation();
        }

        /// <summary>
        /// After the base correction, the model's Name, OriginalName and Location are set from the
        /// remote file, not from any temporary copy.
        /// </summary>
        public override void CorrectObjectModelAfterImport(ObjectModel oM)
        {
            base.CorrectObjectModelAfterImport(oM);
            oM.Name = oM.OriginalName = Name;
            oM.Location = Location;
        }

        public override FileInfo GetFile()
        {
            if (temporaryFiles.Any())
            {
                return temporaryFiles.Last();
            }

            return SaveTemporaryFile(FilesHelper.GetDefaultTempDirectory());
        }

        public override FileInfo SaveTemporaryFile(DirectoryInfo directoryInfo)
        {
            FileInfo temporaryFile = SaveTemporaryFileImpl(directoryInfo);

            temporaryFiles.Add(temporaryFile);
            IsStream = false;
            IsTemporaryFile = true;
            deleteFileAfterImport = true;
            return temporaryFile;
        }

        private FileInfo SaveTemporaryFileImpl(DirectoryInfo directoryInfo)
        {
            // Only SftpPathNotFoundException is translated; other errors from GetObject pass
            // through unchanged.
            string temporaryPath = GetTemporaryFilePath(directoryInfo, GetTemporaryFileName());
            try
            {
                ftpSftpClient.GetObject(ftpSftpFile, temporaryPath);
            }
            catch (SftpPathNotFoundException)
            {
                throw new InvalidDataProvidedException($"Couldn't find file: {ftpSftpFile.FullPath}");
            }
            return new FileInfo(temporaryPath);
        }

        public override void DeleteTemporaryFiles()
        {
            foreach (var file in temporaryFiles)
            {
                file.Delete();
            }
            temporaryFiles.Clear();
            IsStream = true;
            IsTemporaryFile = false;
        }

        public override ImportItem FindDeltaLakeItem()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Any failure to open the stream, whatever its type, is rethrown as
        /// InvalidDataProvidedException carrying only the original message.
        /// </summary>
        public override Stream CreateStream()
        {
            try
            {
                return ftpSftpClient.OpenStream(Path);
            }
            catch (Exception e)
            {
                throw new InvalidDataProvidedException(e.Message);
            }
        }

        /// <summary>
        /// Builds a local name from the remote location. For "/in/data/a.csv" the stem is
        /// "/in/data/a" and the extension ".csv". The slashes, which are invalid file name
        /// characters, become underscores, giving "temp_&lt;timestamp&gt;_ftpSftp__in_data_a.csv".
        /// </summary>
        private string GetTemporaryFileName()
        {
            string fileName = Location;
            int lastSlash = Location.LastIndexOf('/');
            // The dot is looked for only after the last slash, so a dotted folder such as
            // "/v1.2/data" gives no extension.
            int extensionIndex = Location.Substring(lastSlash + 1).Contains('.') ? fileName.LastIndexOf('.') : -1;
            string onlyFileName = extensionIndex == -1 ? fileName : fileName.Substring(0, extensionIndex);
            string extension = extensionIndex == -1 ? "" : fileName.Substring(extensionIndex);

            // A stem over 200 characters first loses its directory part, then, if still too long,
            // keeps only its last 200 characters. The extension is always kept whole.
            if (onlyFileName.Length > MAX_LENGTH)
            {
                if (lastSlash != -1)
                    onlyFileName = onlyFileName.Substring(lastSlash + 1);

                if (onlyFileName.Length > MAX_LENGTH)
                    onlyFileName = onlyFileName.Substring(onlyFileName.Length - MAX_LENGTH);
            }

            foreach (char ch in forbiddenCharacters)
                onlyFileName = onlyFileName.Replace(ch, '_');
            // The timestamp has 20 digits, from the year down to millionths of a second, and is
            // formatted with the invariant culture so it does not depend on the user's locale.
            return "temp_" + DateTime.Now.ToString("yyyyMMddHHmmssffffff", CultureInfo.InvariantCulture) + "_ftpSftp_" + onlyFileName + extension;
        }

        private string GetFileLocation()
        {
            // FTP keeps the full location. SFTP removes the connection's parent folder when it
            // prefixes the location. For example, parent "/home/u" and "/home/u/in/a.csv" give "in/a.csv"
            // after trimming leading slashes.
            var fileLocation = (ftpSftpFile.IsFromFtp
                ? Location
                : RemovePrefix(Location, ftpSftpClient.GetParentFolder()));

            return fileLocation.TrimStart('/');
        }

        private static string RemovePrefix(string value, string prefix)
        {
            // The match is ordinal, and a value that does not start with the prefix is returned
            // unchanged. For example, "/data/a.csv" with parent "/home/u" stays as it is and then
            // becomes "data/a.csv".
            return value.StartsWith(prefix, StringComparison.Ordinal) ? value.Substring(prefix.Length) : value;
        }
    }
}
