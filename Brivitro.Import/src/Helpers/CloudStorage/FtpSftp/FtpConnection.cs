/*
 * Implements the shared FTP/SFTP connection interface over a FluentFTP client. The constructor
 * sets the host, credentials, port and encryption mode and hooks certificate validation. Connect
 * opens the session, and the listing, download and stream methods then work on the connected
 * client. The validation handler and Connect share the certificateErrors list, which lets Connect
 * tell a rejected certificate apart from any other connection failure.
 */
using Brivitro.Shared.Enums;
using FluentFTP;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;

namespace Brivitro.Import.Helpers.CloudStorage.FtpSftp;

/// <summary>
/// An FTP or FTPS connection through FluentFTP. A server certificate with validation errors is
/// rejected, and Connect then throws FtpValidationException listing the errors.
/// </summary>
public class FtpConnection : IFtpSftpConnection
{
    private readonly FtpClient client;
    /// <summary>
    /// Filled by the ValidateCertificate handler while Connect runs, and read by Connect's
    /// exception filter.
    /// </summary>
    private readonly List<string> certificateErrors = new List<string>();

    public FtpConnection(string host, int port, string user, string password, FTPEncryptionEnum.FTPEncryption encryption)
    {
        client = new FtpClient(host, user, password, port);
        // Any value other than Explicit or Implicit, including one the switch does not know, falls
        // back to plain FTP.
        client.Config.EncryptionMode = encryption switch
        {
            FTPEncryptionEnum.FTPEncryption.Explicit => FtpEncryptionMode.Explicit,
            FTPEncryptionEnum.FTPEncryption.Implicit => FtpEncryptionMode.Implicit,
            _ => FtpEncryptionMode.None
        };
        client.ValidateCertificate += (control, e) =>
        {
            e.Accept = e.PolicyErrors == SslPolicyErrors.None;
            if (!e.Accept)
            {
                certificateErrors.Add(e.PolicyErrors.ToString());
            }
        };
    }

    public void Connect()
    {
        // Clearing first keeps errors from an earlier attempt from turning a later, unrelated
        // failure into a validation exception.
        certificateErrors.Clear();
        try
        {
            client.Connect();
        }
        catch (Exception ex) when (certificateErrors.Count > 0)
        {
            // Reached only when at least one certificate error was recorded; every other failure
            // passes through unchanged. The original exception is kept as the inner exception.
            throw new FtpValidationException(certificateErrors, ex.Message, ex);
        }
    }

    public string GetParentFolder()
    {
        return client.GetWorkingDirectory();
    }

    public void GetObject(FtpSftpFile file, string destination)
    {
        // FluentFTP takes the local path first and the remote path second, so destination names a
        // local file.
        client.DownloadFile(destination, file.FullPath);
    }

    /// <summary>
    /// Every file under the working directory, searched recursively; folders and links are left
    /// out.
    /// </summary>
    public List<FtpSftpFile> GetFullStructure()
    {
        // Entries are built with true as the last argument, where the SFTP listing passes false.
        return client.GetListing(client.GetWorkingDirectory(), FtpListOption.Recursive)
            .Where(x => x.Type == FtpObjectType.File)
            .Select(x => new FtpSftpFile(x.Name, x.FullName, x.Size, true))
            .ToList();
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
