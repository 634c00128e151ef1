// Stand-in for the CassandraCSharpDriver package: collects the settings of a cluster connection.
namespace Cassandra
{
    public class Builder
    {
        internal string ConnectionString { get; private set; }
        internal string CloudSecureConnectionBundle { get; private set; }
        internal string Username { get; private set; }
        internal string Password { get; private set; }
        internal int QueryTimeout { get; private set; }
        internal SSLOptions SslOptions { get; private set; }

        public Builder WithConnectionString(string connectionString)
        {
            // The driver parses the connection string into contact points, port and credentials,
            // but this stub only stores the text.
            ConnectionString = connectionString;
            return this;
        }

        public Builder WithCloudSecureConnectionBundle(string bundlePath)
        {
            CloudSecureConnectionBundle = bundlePath;
            return this;
        }

        public Builder WithCredentials(string username, string password)
        {
            Username = username;
            Password = password;
            return this;
        }

        public Builder WithQueryTimeout(int queryAbortTimeout)
        {
            QueryTimeout = queryAbortTimeout;
            return this;
        }

        public Builder WithSSL(SSLOptions sslOptions)
        {
            SslOptions = sslOptions;
            return this;
        }

        public Cluster Build()
        {
            return new Cluster(this);
        }
    }
}
