/*
 * Picks a cloud storage connection details type from a scheme marker in a URI string and has that
 * object parse the URI, giving null for blank input, unknown schemes or a failed parse.
 */
using Brivitro.App.Helpers.CloudStorage.AmazonS3;
using Brivitro.App.Helpers.CloudStorage.AzureStorage;
using Brivitro.App.Helpers.CloudStorage.CloudflareStorage;
using Brivitro.App.Helpers.CloudStorage.GcpStorage;
using Brivitro.Model.Data.Interfaces;
using System;
using Brivitro.Model.Data.LinkedSources;

namespace Brivitro.App.Helpers.LinkedSources;

public class CloudStorageLinkedSourceHelper
{
    #region Methods

    public static ICloudStorageConnectionDetails CreateConnectionDetailsFromUri(string uri)
    {
        if (string.IsNullOrWhiteSpace(uri))
        {
            return null;
        }

        ICloudStorageConnectionDetails cloudConnectionDetails = null;

        // Contains matches the marker anywhere in the string, and the first check in this order
        // wins.
        if (uri.Contains("abfs://") || uri.Contains("abfss://"))
        {
            cloudConnectionDetails = new AzureStorageConnectionDetails();
        }
        else if (uri.Contains("s3://"))
        {
            cloudConnectionDetails = new AmazonS3ConnectionDetails();
        }
        else if (uri.Contains("gs://"))
        {
            cloudConnectionDetails = new GoogleStorageConnectionDetails();
        }
        else if (uri.Contains("r2://"))
        {
            cloudConnectionDetails = new CloudflareConnectionDetails();
        }

        // With no match, ?. yields null, so ?? false skips this branch and the still-null value is
        // returned; only a false from SetFromUri enters it.
        if (!cloudConnectionDetails?.SetFromUri(uri) ?? false)
        {
            return null;
        }

        return cloudConnectionDetails;
    }

    #endregion
}
