/*
 * Uses the S3 parsing unchanged, taking the bucket from the host.
 */
using Brivitro.App.Helpers.CloudStorage.AmazonS3;

namespace Brivitro.App.Helpers.CloudStorage.GcpStorage
{
    public class GoogleStorageConnectionDetails : AmazonS3ConnectionDetails
    {
    }
}
