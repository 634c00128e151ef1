/*
 * Contract for an FTP or SFTP session that connects, lists the full file structure, downloads or
 * streams files, and closes or disposes.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Import.Helpers.CloudStorage.FtpSftp;

public interface IFtpSftpConnection : IDisposable
{
	void Connect();
	string GetParentFolder();
	void GetObject(FtpSftpFile file, string destination);
	List<FtpSftpFile> GetFullStructure();
	System.IO.Stream OpenStream(string path);
	void CloseConnection();
	bool isConnected();
	void Dispose();
}
