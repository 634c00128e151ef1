using Brivitro.Shared.Enums;

namespace Brivitro.Shared.Tools.SSH
{
    /// <summary>
    /// Settings of an SSH tunnel to a source: the SSH server, how to sign in, and the local port
    /// forwarded to ServiceHost:ServicePort. The password and private key are held decrypted; the
    /// caller decrypts the stored values before setting them.
    /// </summary>
    public class SSHConnection
    {
        public bool UseSSH { get; set; }
        public string Host { get; set; }
        public string Username { get; set; }
        public SSHAuthModeEnum.SSHAuthMode? AuthMode { get; set; }
        public SSHCertModeEnum.SSHCertMode? CertMode { get; set; }
        public string DecryptedPassword { get; set; }
        public string DecryptedPrivateKey { get; set; }
        public string PrivateKeyPath { get; set; }
        /// <summary>
        /// Ports are kept as text, as they are entered; the tunnel parses them when it opens.
        /// </summary>
        public string LocalPort { get; set; }
        public string ServiceHost { get; set; }
        public string ServicePort { get; set; }
        /// <summary>
        /// Whether the password is stored with the settings, so a job run without a user can use it.
        /// </summary>
        public bool IsPasswordSaved { get; set; }
        /// <summary>
        /// Whether the private key is stored with the settings, so a job run without a user can use it.
        /// </summary>
        public bool IsCertSaved { get; set; }
    }
}
