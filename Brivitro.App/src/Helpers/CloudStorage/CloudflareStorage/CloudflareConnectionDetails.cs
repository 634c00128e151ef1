using Brivitro.Model.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Helpers.CloudStorage.CloudflareStorage
{
    public class CloudflareConnectionDetails : ICloudStorageConnectionDetails
    {
        public string Uri { get; private set; }
        public string Protocol { get; private set; }
        public string StorageAccountId { get; private set; }
        public string Bucket { get; private set; }
        public string Path { get; private set; }

        public string Host => StorageAccountId;

        public bool SetFromUri(string uri)
        {
            try
            {
                Uri url = new Uri(uri);
                Protocol = url.Scheme;
                Bucket = url.UserInfo;
                Path = url.AbsolutePath;
                StorageAccountId = url.Host.Split('.').FirstOrDefault();
                Uri = url.AbsoluteUri;
                return true;
            }
            catch (Exception ex)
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
                {"Storage Account ID", StorageAccountId},
                {nameof(Path), Path},
                {"URI", Uri}
            };
        }
    }
}
