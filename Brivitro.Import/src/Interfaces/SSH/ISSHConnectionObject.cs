using Brivitro.Shared.Tools.SSH;

namespace Brivitro.Import.Interfaces.SSH
{
    /// <summary>
    /// Opens and closes an SSH tunnel for a database connection.
    /// </summary>
    public interface ISSHConnectionObject
    {
        /// <summary>
        /// Opens SSH connection.
        /// </summary>
        /// <param name="host">Host DB server</param>
        /// <param name="sshConnection">SSH connection details</param>
        /// <returns>True - open tunnel, false otherwise</returns>
        bool OpenSSHConnection(string host, SSHConnection sshConnection, object owner = null, object splashScreenManager = null);

        /// <summary>
        /// Close SSH connection.
        /// </summary>
        void CloseSSHConnection();
    }
}
