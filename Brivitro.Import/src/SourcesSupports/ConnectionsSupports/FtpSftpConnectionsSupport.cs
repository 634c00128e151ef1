/*
 * Tests FTP or SFTP server access. TryConnection picks SFTP or FTP from Param1 and builds the
 * matching IFtpSftpConnection, applying the SSL setting only to FTP. It connects, closes the
 * session, and returns the connection object in the result; CloseConnection later closes and
 * disposes it. Certificate validation failures get an explanatory message that lists each
 * validation error.
 */
using Brivitro.Import.Helpers.CloudStorage.FtpSftp;
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;
using System;
using System.Data.Common;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class FtpSftpConnectionsSupport : Interfaces.IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
            var conn = connection as IFtpSftpConnection;
            
            if (connection != null)
            {
                conn.CloseConnection();
                conn.Dispose();
            }
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            return String.Empty;
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            string Server = tryConnectionParameters.Host;
            var Port = tryConnectionParameters.Port;
            string User = tryConnectionParameters.User;
            string Password = tryConnectionParameters.Password;
            string param1 = tryConnectionParameters.Param1;
            string SSLType = tryConnectionParameters.SSLType;
            
            
            // A missing port is thrown to the caller instead of becoming a failed
            // ConnectionResult, because this check sits outside the try.
            if (!Port.HasValue)
            {
                throw new ArgumentNullException("port");
            }

            try
            {
                var encryption = FTPEncryptionEnum.StringToType(SSLType);
                IFtpSftpConnection conn;

                var protocol = FtpSftpProtocol.StringToType(param1);

                // Every protocol value other than SFTP, as parsed by StringToType, takes the
                // FtpConnection branch, which alone receives the encryption setting.
                conn = protocol == FtpSftpProtocol.FtpSftpProtocolEnum.SFTP ? 
                    new SftpConnection(Server, Port.Value, User, Password) :
                    new FtpConnection(Server, Port.Value, User, Password, encryption);

                conn.Connect();
                // The session is closed right after the test, so the object returned in the result
                // is disconnected.
                if (conn.isConnected())
                {
                    conn.CloseConnection();
                }

                return new ConnectionResult(connection: conn);
            }
            catch (FtpValidationException ex)
            {
                // The validation errors are joined with \n, one per line, between the Details
                // heading and the exception message.
                string message = "Server certificate validation failed. Choose the Trust server certificate option to continue." + Environment.NewLine +
                    "Details:" + Environment.NewLine + string.Join("\n", ex.Errors) + Environment.NewLine + ex.Message;
                return new ConnectionResult(ex, message);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
        }

        public Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            // Runs the whole synchronous test on the calling thread and does not use the
            // cancellation token.
            return Task.FromResult(TryConnection(tryConnectionParameters));
        }
    }
}
