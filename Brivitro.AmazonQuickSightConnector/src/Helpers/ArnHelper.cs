/*
 * Builds S3 ARNs from bucket names and takes the trailing id out of ARNs; blank input gives null.
 */
namespace Brivitro.AmazonQuickSightConnector.Helpers
{
    public static class ArnHelper
    {
        public static string CreateS3Arn(string bucket)
        {
            if (string.IsNullOrWhiteSpace(bucket)) return null;
            return $"arn:aws:s3:::{bucket}";
        }
        public static string GetGuid(string arn)
        {
            if (string.IsNullOrWhiteSpace(arn)) return null;
            var lastSeparator = arn.Split('/');
            // An ARN without a '/' is returned whole.
            return lastSeparator[lastSeparator.Length - 1];
        }
    }
}
