/*
 * Parses a storage URI into its scheme, bucket and path, and returns them as a dictionary of
 * display names to values. Call SetFromUri before GetProperties, or every value in the dictionary
 * is null. If parsing fails, SetFromUri returns false and keeps the values it already had.
 */
using Brivitro.Model.Data.Interfaces;
using System;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.CloudStorage.AmazonS3
{
    public class AmazonS3ConnectionDetails : ICloudStorageConnectionDetails
    {
        public string Uri { get; private set; }
        public string Protocol { get; private set; }
        public string Bucket { get; private set; }
        public string Path { get; private set; }

        public string Host => Bucket;

        public bool SetFromUri(string uri)
        {
            try
            {
                // A null or malformed string makes this constructor throw before any property is
                // assigned, so a failed call changes nothing.
                Uri url = new Uri(uri);
                Protocol = url.Scheme;
                Bucket = url.Host;
                Path = url.AbsolutePath;
                Uri = url.AbsoluteUri;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public Dictionary<string, string> GetProperties()
        {
            return new()
            {
                {nameof(Protocol), Protocol},
                {nameof(Bucket), Bucket},
                {nameof(Path), Path},
                {"URI", Uri}
            };
        }


    }
}
