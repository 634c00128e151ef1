/*
 * Reads the whole body of an S3 object as a string, using a client built from the given key pair
 * and region; a missing object or denied access surfaces as an SDK exception from GetObjectAsync.
 */
using Amazon;
using Amazon.S3;
using Amazon.S3.Model;
using System.IO;
using System.Threading.Tasks;

namespace Brivitro.AmazonQuickSightConnector
{
    public class S3ClientWrapper
    {
        private readonly AmazonS3Client s3Client;

        public S3ClientWrapper(string accessKey, string secretKey, RegionEndpoint region)
        {
            s3Client = new AmazonS3Client(accessKey, secretKey, region);
        }

        public async Task<string> GetS3ObjectAsync(string bucketName, string key)
        {
            GetObjectRequest request = new()
            {
                BucketName = bucketName,
                Key = key
            };

            var response = await s3Client.GetObjectAsync(request);

            // Disposing the reader also closes the response stream.
            using var streamReader = new StreamReader(response.ResponseStream);
            var responseBody = streamReader.ReadToEnd();

            return responseBody;
        }
    }
}
