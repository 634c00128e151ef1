/*
 * S3 form of ICloudStorageConnectionDetails, in which Host holds a bucket ARN, Bucket holds the
 * bare name and Path is always empty.
 */
using Brivitro.AmazonQuickSightConnector.Helpers;
using Brivitro.Model.Data.Interfaces;
using System.Collections.Generic;

namespace Brivitro.AmazonQuickSightConnector.Models
{
    public class S3ConnectionDetails : ICloudStorageConnectionDetails
    {
        public string Host { get; set; }
        public string Bucket { get; set; }
        public string Path => string.Empty;
        /// <summary>
        /// Returns a new one-entry map keyed "Bucket" when a bucket is set, otherwise an empty map.
        /// </summary>
        public Dictionary<string, string> GetProperties()
        {
            if (!string.IsNullOrEmpty(Bucket))
            {
                return new Dictionary<string, string>()
                {
                    { "Bucket", Bucket }
                };
            }
            else
            {
                return new Dictionary<string, string>();
            }
        }
        public bool SetFromUri(string uri)
        {
            // Stores the uri unchanged as Host and leaves Bucket as it was.
            Host = uri;
            return true;
        }
        public bool SetFromBucketName(string bucketName)
        {
            // Bucket "sales-data" gives Host "arn:aws:s3:::sales-data"; a blank name gives a null
            // Host.
            Host = ArnHelper.CreateS3Arn(bucketName);
            Bucket = bucketName;
            return true;
        }
    }
}
