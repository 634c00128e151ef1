/*
 * Connection details for one S3 object. Host and database name pass to ConnectionDetails along
 * with a fixed "s3" argument, and the bucket and Location are added to the property map.
 */
using System.Collections.Generic;

namespace Brivitro.Model.Data.DataLineage
{
    /// <summary>
    /// An object in an S3 bucket; Location is its "s3://bucket/key" address.
    /// </summary>
    public class S3StorageConnectionDetails : ConnectionDetails
    {
        public string BucketName { get; set; }
        public string ObjectKey { get; set; }
        public string Location { get; set; }

        public S3StorageConnectionDetails(string bucketName, string objectKey, string host, string databaseName)
            : base(host, databaseName, null, "s3")
        {
            BucketName = bucketName;
            ObjectKey = objectKey;
            Location = $"s3://{bucketName}/{objectKey?.TrimStart('/')}";
        }

        public override Dictionary<string, string> GetProperties()
        {
            var properties = base.GetProperties();
            AddIfSet(properties, "Bucket", BucketName);
            AddIfSet(properties, "Location", Location);
            return properties;
        }
    }
}
