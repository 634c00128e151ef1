namespace Brivitro.Import.Helpers.CloudStorage.FtpSftp;

/// <summary>
/// A file found on an FTP or SFTP server.
/// </summary>
public class FtpSftpFile
{
    public FtpSftpFile(string name, string fullPath, long size, bool isFromFtp)
    {
        Name = name;
        FullPath = fullPath;
        Size = size;
        IsFromFtp = isFromFtp;
    }

    public string Name { get; }

    public string FullPath { get; }

    public long Size { get; }

    /// <summary>
    /// True for a file listed over FTP, false for one listed over SFTP.
    /// </summary>
    public bool IsFromFtp { get; }
}
