using Amazon;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Import.Helpers.CloudStorage.AmazonS3;

/// <summary>
/// An Amazon S3 client for one set of credentials and region, used to check that an S3 ARN
/// (a bucket, or a bucket with a key prefix) can be listed.
/// </summary>
public class AmazonS3Connection : IDisposable
{
    private readonly AmazonS3Client client;

    public AmazonS3Connection(AWSCredentials credentials, RegionEndpoint regionEndpoint)
    {
        client = new AmazonS3Client(credentials, regionEndpoint);
    }

    /// <summary>
    /// Lists at most one object under the ARN's bucket and prefix and returns the response
    /// status; S3 errors throw AmazonS3Exception.
    /// </summary>
    public HttpStatusCode TestArn(Arn arn)
    {
        return client.ListObjectsV2Async(CreateRequest(arn)).GetAwaiter().GetResult().HttpStatusCode;
    }

    public async Task<HttpStatusCode> TestArnAsync(Arn arn, CancellationToken cancellationToken)
    {
        var response = await client.ListObjectsV2Async(CreateRequest(arn), cancellationToken);
        return response.HttpStatusCode;
    }

    /// <summary>
    /// The S3 API version the client speaks, for example "2006-03-01".
    /// </summary>
    public string GetServiceVersion()
    {
        return client.Config.ServiceVersion;
    }

    /// <summary>
    /// The ARN resource is "bucket" or "bucket/prefix", e.g. arn:aws:s3:::my-bucket/data/.
    /// </summary>
    private static ListObjectsV2Request CreateRequest(Arn arn)
    {
        var parts = arn.Resource.Split('/', 2);
        return new ListObjectsV2Request
        {
            BucketName = parts[0],
            Prefix = parts.Length > 1 ? parts[1] : null,
            MaxKeys = 1
        };
    }

    public void Dispose()
    {
        client.Dispose();
    }
}
