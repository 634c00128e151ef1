/*
 * Checks access to an Amazon S3 resource named by an ARN, in blocking and awaitable forms that
 * follow the same steps. Host carries the ARN, while User and Password serve as the access key and
 * secret. The region endpoint is fixed at US East 1. AmazonS3Connection tests the parsed ARN and
 * returns an HTTP status: OK yields a result holding the connection. Any other status yields an
 * "Error: " message that still carries the connection, and exceptions become a failed result
 * without one. GetConnectionString returns an empty string and CloseConnection does nothing.
 */
using Amazon;
using Amazon.Runtime;
using Brivitro.Import.Helpers.CloudStorage.AmazonS3;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using System;
using System.Net;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class AmazonS3ConnectionsSupport : IConnectionsSupport
    {
        public AmazonS3ConnectionsSupport()
        {
        }

        public void CloseConnection(object connection)
        {
            // not used
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            return string.Empty;
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            string connectionString = tryConnectionParameters.Host;
            string key = tryConnectionParameters.User;
            string secret = tryConnectionParameters.Password;

            AWSCredentials credentials;

            // Requests are signed only when key and secret are both present. A key without a
            // secret, for example, falls back to anonymous access rather than failing here.
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(secret))
            {
                credentials = new AnonymousAWSCredentials();
            }
            else
            {
                credentials = new BasicAWSCredentials(key, secret);
            }

            RegionEndpoint regionEndpoint = RegionEndpoint.USEast1;
            AmazonS3Connection connection = new AmazonS3Connection(credentials, regionEndpoint);

            try
            {
                // Arn.Parse throws on a Host value that is not a well-formed ARN, and the catch
                // turns that into a failed result.
                var arn = Amazon.Arn.Parse(connectionString);
                var response = connection.TestArn(arn);

                if (response != HttpStatusCode.OK)
                {
                    // A Forbidden status, for instance, gives the message "Error: Forbidden", and
                    // the exception slot stays null.
                    return new ConnectionResult(null, "Error: " + response.ToString(), connection);
                }

                return new ConnectionResult(null, null, connection);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            string connectionString = tryConnectionParameters.Host;
            string key = tryConnectionParameters.User;
            string secret = tryConnectionParameters.Password;
            // The token reaches only the ARN test; creating the credentials and the client is not
            // cancellable.
            var token = tryConnectionParameters.CancellationToken;

            AWSCredentials credentials;

            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(secret))
            {
                credentials = new AnonymousAWSCredentials();
            }
            else
            {
                credentials = new BasicAWSCredentials(key, secret);
            }

            RegionEndpoint regionEndpoint = RegionEndpoint.USEast1;
            AmazonS3Connection connection = new AmazonS3Connection(credentials, regionEndpoint);

            try
            {
                var arn = Amazon.Arn.Parse(connectionString);
                HttpStatusCode response = await connection.TestArnAsync(arn, token);

                if (response != HttpStatusCode.OK)
                {
                    return new ConnectionResult(null, "Error: " + response.ToString(), connection);
                }

                return new ConnectionResult(null, null, connection);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
        }
    }
}
