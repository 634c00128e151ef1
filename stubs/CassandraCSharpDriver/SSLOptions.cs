// Stand-in for the CassandraCSharpDriver package: the TLS settings of a cluster connection.
using System;
using System.Net;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

namespace Cassandra
{
    public class SSLOptions
    {
        public SSLOptions(SslProtocols sslProtocol, bool checkCertificateRevocation, RemoteCertificateValidationCallback remoteCertValidationCallback)
        {
            SslProtocol = sslProtocol;
            CheckCertificateRevocation = checkCertificateRevocation;
            RemoteCertValidationCallback = remoteCertValidationCallback;
        }

        public SslProtocols SslProtocol { get; }
        public bool CheckCertificateRevocation { get; }
        public RemoteCertificateValidationCallback RemoteCertValidationCallback { get; }
        public X509CertificateCollection CertificateCollection { get; private set; } = new X509CertificateCollection();
        public Func<IPAddress, string> HostNameResolver { get; private set; }

        public SSLOptions SetCertificateCollection(X509CertificateCollection certificates)
        {
            CertificateCollection = certificates;
            return this;
        }

        public SSLOptions SetHostNameResolver(Func<IPAddress, string> hostNameResolver)
        {
            HostNameResolver = hostNameResolver;
            return this;
        }
    }
}
