/*
 * Pairs a connection string with SSH settings. The SSH flag is not stored here but read from the
 * SSHConnection object. The two-argument constructor keeps whatever SSH object it is given.
 */
using Brivitro.Shared.Tools.SSH;

namespace Brivitro.App.Tools
{
    public class ConnectionDetails
    {
        public string BrivitroConnectionString { get; set; }
        /// <summary>
        /// Read through on every access, so replacing or changing SSHConnection changes this value
        /// too.
        /// </summary>
        public bool UseSSH => SSHConnection.UseSSH;
        public SSHConnection SSHConnection { get; set; } = new SSHConnection();

        public ConnectionDetails() { }
        public ConnectionDetails(string connectionString)
        {
            BrivitroConnectionString = connectionString;
            SSHConnection = new SSHConnection();
        }
        public ConnectionDetails(string connectionString, SSHConnection sshConnection)
        {
            BrivitroConnectionString = connectionString;
            SSHConnection = sshConnection;
        }
    }
}
