using Renci.SshNet;

namespace Brivitro.App.Tools.SSH
{
    /// <summary>
    /// Makes an RSA private key sign with rsa-sha2-256, which servers that refuse the old ssh-rsa
    /// (SHA-1) signature require.
    /// </summary>
    public static class RsaSha256Util
    {
        /// <summary>
        /// The SSH.NET version in use offers an RSA key with the rsa-sha2-512 and rsa-sha2-256
        /// signatures before ssh-rsa, so the server can choose a SHA-2 signature: the key file is
        /// returned as it is. Null stays null.
        /// </summary>
        public static PrivateKeyFile ConvertToKeyWithSha256Signature(PrivateKeyFile privateKeyFile)
        {
            return privateKeyFile;
        }
    }
}
