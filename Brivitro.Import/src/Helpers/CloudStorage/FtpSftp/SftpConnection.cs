/*
 * Implements the shared FTP/SFTP connection interface over an SSH.NET SftpClient created from
 * host, port, user and password. Connect must be called before the listing, download and stream
 * methods. GetFullStructure walks the remote tree from the working directory, and AddFiles calls
 * itself for each subdirectory, adding every file to the same list.
 */
using Renci.SshNet;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Brivitro.Import.Helpers.CloudStorage.FtpSftp;

/// <summary>
/// An SFTP connection through SSH.NET, signed in with user name and password.
/// </summary>
public class SftpConnection : IFtpSftpConnection
{
    private readonly SftpClient client;

    public SftpConnection(string host, int port, string user, string password)
    {
        client = new SftpClient(host, port, user, password);
    }

    public void Connect()
    {
        client.Connect();
    }

    public string GetParentFolder()
    {
        return client.WorkingDirectory;
    }

    public void GetObject(FtpSftpFile file, string destination)
    {
        // File.Create creates or truncates the local file, and the using block closes it even when
        // the download throws.
        using (var stream = File.Create(destination))
        {
            client.DownloadFile(file.FullPath, stream);
        }
    }

    /// <summary>
    /// Every regular file under the working directory, searched recursively; the "." and ".."
    /// entries and symbolic links are skipped.
    /// </summary>
    public List<FtpSftpFile> GetFullStructure()
    {
        var files = new List<FtpSftpFile>();
        AddFiles(client.WorkingDirectory, files);
        return files;
    }

    private void AddFiles(string path, List<FtpSftpFile> files)
    {
        // Without skipping "." and "..", the recursion would list the same directory or its parent
        // again, without end.
        foreach (var entry in client.ListDirectory(path).Where(x => x.Name != "." && x.Name != ".."))
        {
            if (entry.IsDirectory)
            {
                AddFiles(entry.FullName, files);
            }
            else if (entry.IsRegularFile)
            {
                // The size comes from the entry's Length, and entries get false as the last
                // argument, where the FTP listing passes true.
                files.Add(new FtpSftpFile(entry.Name, entry.FullName, entry.Length, false));
            }
        }
    }

    public Stream OpenStream(string path)
    {
        return client.OpenRead(path);
    }

    public void CloseConnection()
    {
        if (client.IsConnected)
        {
            client.Disconnect();
        }
    }

    public bool isConnected()
    {
        return client.IsConnected;
    }

    public void Dispose()
    {
        client.Dispose();
    }
}
