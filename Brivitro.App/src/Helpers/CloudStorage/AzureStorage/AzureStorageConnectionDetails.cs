/*
 * Reads an ABFS-style URI into its protocol, container, storage account name and path, and returns
 * them as a name-to-value dictionary for display. SetFromUri accepts only schemes that contain
 * "abfs". It rejects every other URI, and also any string that cannot be parsed, by returning
 * false without assigning anything.
 */
using Brivitro.Model.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Helpers.CloudStorage.AzureStorage
{
    public class AzureStorageConnectionDetails : ICloudStorageConnectionDetails
    {
        public string Uri { get; private set; }
        public string Protocol { get; private set; }
        public string StorageAccountName { get; private set; }
        public string Container { get; private set; }
        public string Path { get; private set; }

        public string Host => StorageAccountName;

        public bool SetFromUri(string uri)
        {
            try
            {
                Uri url = new Uri(uri);
                // Both "abfs" and "abfss" pass this check, because Uri stores schemes in
                // lowercase.
                if (url.Scheme.Contains("abfs"))
                {
                    SetFromHdfsUri(url);
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        private void SetFromHdfsUri(Uri uri)
        {
            Protocol = uri.Scheme;
            Container = uri.UserInfo;
            Path = uri.AbsolutePath;
            StorageAccountName = uri.Host.Split('.').FirstOrDefault();
            Uri = uri.AbsoluteUri;
        }

        public Dictionary<string, string> GetProperties()
        {
            return new()
            {
                {nameof(Protocol), Protocol},
                {nameof(Container), Container},
                {"Storage Account Name", StorageAccountName},
                {nameof(Path), Path},
                {"URI", Uri}
            };
        }
    }
}
