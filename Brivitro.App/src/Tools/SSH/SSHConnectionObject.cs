/*
 * Opens and closes an SSH tunnel for a database connection using SSH.NET. OpenSSHConnection first
 * tears down any existing session. It then builds connection info through GetConnectionInfo,
 * connects the client and starts a local port forward on it. Key-based modes load the private key
 * from a file path or from decrypted text. Key errors are reported in a message box, and a visible
 * wait form is hidden while the message shows. CloseSSHConnection removes and disposes the port,
 * then disposes the client, leaving both properties null.
 */
using Brivitro.App.Classes;
using Brivitro.Import.Interfaces.SSH;
using static Brivitro.Shared.Enums.SSHAuthModeEnum;
using Brivitro.Shared.Tools.SSH;
using Renci.SshNet;
using Renci.SshNet.Common;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Brivitro.App.Tools.SSH
{
    public class SSHConnectionObject : ISSHConnectionObject
    {
        public SshClient Client { get; set; }
        public ForwardedPort Port { get; set; }

        public const string DEFAULT_SERVER_NAME = "127.0.0.1";
        public const string CONNECTION_FAIL_MESSAGE = "Cannot open SSH connection.";

        public const string SSH_CONNECTION_EXCEPTION_MESSAGE = "Cannot open SSH connection. Please check SSH credentials and/or certificate.";
        public const string AUTHENTICATION_EXCEPTION_MESSAGE = "Cannot open SSH connection. Please check your password and/or certificate.";
        public const string UNKNOWN_HOST_EXCEPTION_MESSAGE = "Cannot open SSH connection. Please check your host and/or port.";

        private const int DEFAULT_SSH_PORT = 22;

        public bool OpenSSHConnection(string host, SSHConnection sshConnection, object owner = null, object splashScreenManager = null)
        {
            // A second call replaces the existing tunnel instead of leaving the old client and
            // port running.
            if (Client != null || Port != null)
            {
                CloseSSHConnection();
            }

            // A null connection or one with SSH turned off counts as success with no tunnel, so
            // callers can call this unconditionally.
            if (sshConnection?.UseSSH != true)
            {
                return true;
            }

            // The parameters are typed as object and cast with as, so arguments of other types
            // become null and only lose dialog parenting and wait-form toggling.
            var connectionInfo = GetConnectionInfo(sshConnection, owner as Form, splashScreenManager as DevExpress.XtraSplashScreen.SplashScreenManager);
            if (connectionInfo == null)
            {
                // Null here means key loading failed and the user has already seen an error
                // message.
                return false;
            }

            Client = new SshClient(connectionInfo) { KeepAliveInterval = TimeSpan.FromMinutes(1) };
            Client.Connect();

            // Ports are strings parsed with uint.Parse, so non-numeric or negative values throw.
            // For example, LocalPort "3307" and ServicePort "3306" make connections to host:3307
            // reach ServiceHost:3306 as resolved from the SSH server.
            Port = new ForwardedPortLocal(host, uint.Parse(sshConnection.LocalPort), sshConnection.ServiceHost, uint.Parse(sshConnection.ServicePort));
            // The port is attached to the connected client before Start, because forwarding runs
            // over that client's session.
            Client.AddForwardedPort(Port);
            Port.Start();

            return true;
        }

        public void CloseSSHConnection()
        {
            // The port is detached from the client before it is disposed, and it is disposed
            // through IDisposable because the property is typed as the base ForwardedPort.
            if (Port != null)
            {
                Client?.RemoveForwardedPort(Port);
            }
            (Port as IDisposable)?.Dispose();
            Port = null;

            Client?.Dispose();
            Client = null;
        }

        /// <summary>
        /// Only the two key modes use a private key, and every other mode falls back to username
        /// and password. The SSH server port is always 22.
        /// </summary>
        public static ConnectionInfo GetConnectionInfo(SSHConnection sshConnection, Form owner = null, DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager = null)
        {
            AuthenticationMethod authenticationMethod;

            switch (sshConnection.AuthMode)
            {
                case SSHAuthMode.KeyWithPassphrase:
                case SSHAuthMode.Key:
                    authenticationMethod = GetPrivateKeyFile(sshConnection, owner, splashScreenManager);
                    break;
                default:
                    authenticationMethod = new PasswordAuthenticationMethod(sshConnection.Username, sshConnection.DecryptedPassword);
                    break;
            }

            if (authenticationMethod == null)
            {
                return null;
            }

            return new ConnectionInfo(sshConnection.Host, DEFAULT_SSH_PORT, sshConnection.Username, authenticationMethod);
        }
        /// <summary>
        /// Returns null for modes without a key, and after showing an error when the key cannot be
        /// read.
        /// </summary>
        static PrivateKeyAuthenticationMethod GetPrivateKeyFile(SSHConnection sshConnection, Form owner = null, DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager = null)
        {
            PrivateKeyFile privateKeyFile;
            // Visibility is captured once so the wait form can be hidden for the message box and
            // then shown again only if it was visible before.
            var waitFormVisible = splashScreenManager?.IsSplashFormVisible ?? false;

            try
            {
                switch (sshConnection.AuthMode)
                {
                    case SSHAuthMode.Key:
                        privateKeyFile = new PrivateKeyFile(GetPrivateKeyStream(sshConnection.DecryptedPrivateKey, sshConnection.PrivateKeyPath, sshConnection.CertMode));
                        break;
                    case SSHAuthMode.KeyWithPassphrase:
                        privateKeyFile = new PrivateKeyFile(GetPrivateKeyStream(sshConnection.DecryptedPrivateKey, sshConnection.PrivateKeyPath, sshConnection.CertMode), sshConnection.DecryptedPassword);
                        break;
                    default:
                        return null;
                }
            }
            catch (InvalidOperationException)
            {
                if (waitFormVisible)
                {
                    CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
                }
                CustomMessageBox.CustomMessageBoxForm.Show(AUTHENTICATION_EXCEPTION_MESSAGE, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);
                if (waitFormVisible)
                {
                    CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, true);
                }
                return null;
            }
            catch (SshException ex)
            {
                if (waitFormVisible)
                {
                    CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
                }
                CustomMessageBox.CustomMessageBoxForm.Show(AUTHENTICATION_EXCEPTION_MESSAGE + Environment.NewLine + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);
                if (waitFormVisible)
                {
                    CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, true);
                }
                return null;
            }

            // The loaded key is passed through RsaSha256Util.ConvertToKeyWithSha256Signature
            // before it is used for authentication.
            privateKeyFile = RsaSha256Util.ConvertToKeyWithSha256Signature(privateKeyFile);
            return new PrivateKeyAuthenticationMethod(sshConnection.Username, privateKeyFile);
        }

        /// <summary>
        /// File mode opens the key at privateKeyPath. Text mode wraps the decrypted key text as
        /// UTF-8 bytes. Any other or null mode yields null.
        /// </summary>
        private static Stream GetPrivateKeyStream(string privateKey, string privateKeyPath, Brivitro.Shared.Enums.SSHCertModeEnum.SSHCertMode? certMode)
        {
            return certMode switch
            {
                Brivitro.Shared.Enums.SSHCertModeEnum.SSHCertMode.File => File.OpenRead(privateKeyPath),
                Brivitro.Shared.Enums.SSHCertModeEnum.SSHCertMode.Text => new MemoryStream(Encoding.UTF8.GetBytes(privateKey)),
                _ => null,
            };
        }
    }
}
